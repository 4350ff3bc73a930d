/*
 * Chooses the first real page. When the device is online, it downloads a start address on a
 * background thread and opens a WebViewPage for it. When offline, or when the download fails or
 * returns an empty string, it opens RegistrationPage. Each branch pushes the new page before
 * removing this one, so the navigation stack is never left empty.
 */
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

            // ShowStartPage is async void, so the constructor returns before the request finishes.
            ShowStartPage();

        }

        /// <summary>
        /// Stays null until ShowStartPage assigns the downloaded address or an empty string.
        /// </summary>
        public string startAddress;

        public string DownloadStartAddress()
        {
            string address;

            // REMOTE_CONFIG_URL replaces the default endpoint, and the whole response body is
            // taken as the address.
            string url = Environment.GetEnvironmentVariable("REMOTE_CONFIG_URL") ?? @"https://remote-config.example/start";
            using (WebClient wc = new WebClient())
            {
                address = wc.DownloadString(url);
            }
            return address;
        }

        public async void ShowStartPage()
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                try
                {
                    startAddress = await Task.Run(() =>   // получаем информацию с сервера
                    {
                        return DownloadStartAddress();
                    });
                }
                catch (WebException)  // the server can't be reached or times out: no start address
                {
                    startAddress = "";
                }

                // Only an exactly empty string falls back; any other body, even whitespace, opens
                // WebViewPage.
                if (startAddress != "")
                {
                    await Navigation.PushAsync(new WebViewPage(startAddress));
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
