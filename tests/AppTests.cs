/*
 * Drives the sample app through the Phone launcher and the Android stubs, checking which page is
 * on top after an offline start, after taps, and after an online start against a local config
 * server. Other tests build WebViewPage directly and check that cookies move between
 * CookieManager.Instance and per-host files under a temporary data folder, and that a cookie
 * survives a trip to JSON and back. Connectivity, the cookie jar and environment variables are
 * process-wide, so each test sets what it relies on before starting the app.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Android.Webkit;
using Plugin.Connectivity;
using SwipeCardView.Sample.View;
using Xamarin.Forms;
using Xunit;

// Every test that starts the app sits in this class: Xamarin.Forms and the phone hold static state.
public class AppTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own empty folder and saved
    /// cookies don't carry over between tests.
    /// </summary>
    readonly string dataHome = Directory.CreateTempSubdirectory().FullName;

    public AppTests()
    {
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataHome);
        // This lets the cookie tests build pages without Phone.Start, which would otherwise be
        // what calls Init.
        Xamarin.Forms.Forms.Init(null, null);
    }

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

    // Starts the config server on a free port of 127.0.0.1 and the app against it.
    static HttpListener StartOnline(Func<string, string> startAddress)
    {
        // Port 0 lets the OS pick a free port, and the probe is stopped so that HttpListener can
        // then bind that port.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var prefix = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
        probe.Stop();
        var server = Server.Start(prefix, startAddress(prefix));
        Environment.SetEnvironmentVariable("REMOTE_CONFIG_URL", prefix + "start");
        CrossConnectivity.Current.IsConnected = true;
        Phone.Start();
        return server;
    }

    [Fact]
    public void StartAddressOpensWebViewPage()
    {
        string address = null;
        using var server = StartOnline(prefix => address = prefix + "site");
        var page = Assert.IsType<WebViewPage>(Phone.Top);
        Assert.Equal(address, ((UrlWebViewSource)((WebView)page.Content).Source).Url);
    }

    [Fact]
    public void EmptyStartAddressOrNoServerShowsRegistration()
    {
        // The first start gets an empty body from /start. The second finds the server closed, and
        // both starts are expected to land on registration.
        StartOnline(prefix => "").Close();
        Assert.IsType<RegistrationPage>(Phone.Top);
        Phone.Start();
        Assert.IsType<RegistrationPage>(Phone.Top);
    }

    [Fact]
    public void NavigatedSavesTheHostsCookies()
    {
        CookieManager.Instance.SetCookie("http://save.test/", "a=1");
        // SetCookie keeps only the b=2 pair, so the jar reads back as "a=1; b=2", which the file
        // is expected to hold as the lines a=1 and " b=2".
        CookieManager.Instance.SetCookie("http://save.test/", "b=2; Path=/");
        var view = (WebView)new WebViewPage("http://save.test/").Content;
        view.SendNavigated(new WebNavigatedEventArgs(WebNavigationEvent.NewPage, view.Source, "http://save.test/", WebNavigationResult.Success));
        Assert.Equal(new[] { "a=1", " b=2" }, File.ReadAllLines(Path.Combine(dataHome, "save.test", "cookies")));
    }

    [Fact]
    public void NewPageRestoresOnlyItsHostsSavedCookies()
    {
        Directory.CreateDirectory(Path.Combine(dataHome, "open.test"));
        File.WriteAllLines(Path.Combine(dataHome, "open.test", "cookies"), new[] { "c=3", " d=4" });
        new WebViewPage("http://open.test/");
        // none.test has no saved file, so nothing is set for that host and GetCookie gives null.
        new WebViewPage("http://none.test/");
        Assert.Equal("c=3; d=4", CookieManager.Instance.GetCookie("http://open.test/"));
        Assert.Null(CookieManager.Instance.GetCookie("http://none.test/"));
    }

    [Fact]
    public void CookieGoesToJsonAndBack()
    {
        var cookie = new Cookie("id", "42", "/app", "example.org").GetString().GetCookie();
        Assert.Equal(("id", "42", "/app", "example.org"), (cookie.Name, cookie.Value, cookie.Path, cookie.Domain));
        // JSON without a Domain is expected to make GetCookie throw NullReferenceException.
        Assert.Throws<NullReferenceException>(() => "{\"Name\":\"id\",\"Value\":\"42\",\"Path\":\"/\"}".GetCookie());
    }
}
