using Plugin.Connectivity;
using System;
using System.Net;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SwipeCardView.Sample.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoadingPage : ContentPage
    {
        public LoadingPage()
        {
            InitializeComponent();

            // SD is async void, so the constructor returns before the request finishes.
            SD();

        }

        public string sd;

        public string SC()
        {
            string download_it;

            string url = Environment.GetEnvironmentVariable("REMOTE_CONFIG_URL") ?? @"https://remote-config.example/start";
            using (WebClient wc = new WebClient())
            {
                download_it = wc.DownloadString(url);
            }
            return download_it;
        }

        public async void SD()
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                // The blocking download runs off the UI thread.
                try
                {
                    sd = await Task.Run(() =>   // получаем информацию с сервера
                    {
                        return SC();
                    });
                }
                catch (WebException)  // the server can't be reached or times out: no start address
                {
                    sd = "";
                }

                // An empty response means no start address, so the registration page is shown.
                if (sd != "")
                {
                    await Navigation.PushAsync(new WebViewPage(sd));
                    // Removing the loading page after the push keeps Back from returning to the
                    // spinner.
                    Navigation.RemovePage(this);
                }
                else
                {
                    await Navigation.PushAsync(new RegistrationPage());
                    Navigation.RemovePage(this);
                }
            }
            else  // если нет интернета
            {
                await Navigation.PushAsync(new RegistrationPage());
                Navigation.RemovePage(this);
            }

            
        }
    }
}
