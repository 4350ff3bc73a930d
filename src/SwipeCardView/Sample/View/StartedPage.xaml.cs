/*
 * Start page that, on a button click, opens a TestPage and drops itself from the navigation stack.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SwipeCardView.Sample.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StartedPage : ContentPage
    {
        public StartedPage()
        {
            InitializeComponent();
        }

        void Button_Clicked(object sender, EventArgs e)
        {
            Navigation.PushAsync(new TestPage());
            // Removing this page means going back from TestPage skips the start page.
            Navigation.RemovePage(this);
        }
    }
}
