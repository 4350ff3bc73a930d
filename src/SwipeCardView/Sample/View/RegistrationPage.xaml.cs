/*
 * Registration page whose button handler opens the started page and takes itself off the
 * navigation stack.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SwipeCardView.Sample.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegistrationPage : ContentPage
    {
        public RegistrationPage()
        {
            InitializeComponent();
        }

       void Registration_Pressed(object sender, EventArgs e)
        {
            Navigation.PushAsync(new StartedPage());
            // Removing this page after the push means going back skips registration.
            Navigation.RemovePage(this);
        }
    }
}
