/*
 * Starts on a LoadingPage inside a NavigationPage, so the loading page can push the next page and
 * then remove itself from the stack; the lifecycle hooks do nothing.
 */
using Newtonsoft.Json.Linq;
using Plugin.Connectivity;
using SwipeCardView.Sample.View;
using Xamarin.Forms;

namespace SwipeCardView.Sample
{
    public partial class App : Application
    {
        public static double sh, sw;
        public App( string url = "")
        {
            InitializeComponent();

            MainPage = new NavigationPage(new LoadingPage());
        }

        protected override void OnStart()
        {
        }

        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }
    }
}
