using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SwipeCardView.Sample.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WebViewPage : ContentPage
    {
        readonly Uri uri;

        public WebViewPage(string url)
        {
            InitializeComponent();
            uri = new Uri(url);
            // The cookies saved by the last visit go back before the page loads.
            webView.Open(uri);
            webView.Source = url;
        }

        void WebView_Navigated(object sender, WebNavigatedEventArgs e)
        {
            webView.Save(uri);
        }
    }
}
