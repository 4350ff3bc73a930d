using System;
using System.Linq;
using System.Net;
using Plugin.Connectivity;
using SwipeCardView.Sample.View;
using Xunit;

// Every test that starts the app sits in this class: Xamarin.Forms and the phone hold static state.
public class AppTests
{
    static void StartOffline()
    {
        CrossConnectivity.Current.IsConnected = false;
        Phone.Start();
    }

    [Fact]
    public void OfflineStartShowsRegistration()
    {
        StartOffline();
        Assert.IsType<RegistrationPage>(Phone.Top);
    }

    [Fact]
    public void NextOpensStartedPageInPlaceOfRegistration()
    {
        StartOffline();
        Phone.Tap("next");
        Assert.IsType<StartedPage>(Phone.Top);
        Assert.DoesNotContain(Phone.Top.Navigation.NavigationStack, p => p is RegistrationPage);
    }

    [Fact]
    public void FurtherOpensTestPageInPlaceOfStartedPage()
    {
        StartOffline();
        Phone.Tap("next");
        Phone.Tap("Further");
        Assert.IsType<TestPage>(Phone.Top);
        Assert.DoesNotContain(Phone.Top.Navigation.NavigationStack, p => p is StartedPage);
    }

    [Fact]
    public void CookieGoesToJsonAndBack()
    {
        var cookie = new Cookie("id", "42", "/app", "example.org").GetString().GetCookie();
        Assert.Equal(("id", "42", "/app", "example.org"), (cookie.Name, cookie.Value, cookie.Path, cookie.Domain));
        Assert.Throws<NullReferenceException>(() => "{\"Name\":\"id\",\"Value\":\"42\",\"Path\":\"/\"}".GetCookie());
    }
}
