// Stand-in for the phone (no Android device or emulator runs here): starts the app's MainLauncher
// activity as Android does, loads its WebView as Android's WebView would, and shows the top page
// of the navigation stack as text.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Webkit;
using Xamarin.Forms;

public static class Phone
{
    static WebView loaded;
    static string body;

    public static Page Top => Application.Current.MainPage.Navigation.NavigationStack.Last();

    public static void Start()
    {
        var type = typeof(SwipeCardView.Sample.App).Assembly.GetTypes()
            .First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
        var activity = Activator.CreateInstance(type);
        type.GetMethod("OnCreate", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(activity, new object[] { null });
        Settle();
    }

    // Pressed, released and clicked, as a finger on the button with this text.
    public static void Tap(string text)
    {
        var button = Views(Top).OfType<Button>().First(b => b.Text == text);
        button.SendPressed();
        button.SendReleased();
        button.SendClicked();
        Settle();
    }

    public static string Screen() => string.Join(Environment.NewLine, new[] { "== " + Top.GetType().Name }
        .Concat(Views(Top).Select(v => v is Label l ? l.Text : v is Button b ? b.Text
            : v is Entry e ? e.Placeholder : v == loaded ? body : null).Where(t => t != null)));

    static IEnumerable<Element> Views(Element element) =>
        new[] { element }.Concat(((IElementController)element).LogicalChildren.SelectMany(Views));

    // Waits while a spinner runs (ten seconds at most), then loads a WebView that has an address.
    static void Settle()
    {
        var clock = Stopwatch.StartNew();
        while (Views(Top).OfType<ActivityIndicator>().Any(a => a.IsRunning) && clock.Elapsed.TotalSeconds < 10)
            Thread.Sleep(50);
        var view = Views(Top).OfType<WebView>().FirstOrDefault();
        if (view?.Source is UrlWebViewSource source && view != loaded)
            Load(view, source.Url);
    }

    static void Load(WebView view, string url)
    {
        using var http = new HttpClient(new HttpClientHandler { UseCookies = false });
        var request = new HttpRequestMessage(HttpMethod.Get, url);
        var cookie = CookieManager.Instance.GetCookie(url);
        if (cookie != null)
            request.Headers.Add("Cookie", cookie);
        using var response = http.Send(request);
        if (response.Headers.TryGetValues("Set-Cookie", out var cookies))
            foreach (var setCookie in cookies)
                CookieManager.Instance.SetCookie(url, setCookie);
        body = response.Content.ReadAsStringAsync().Result;
        loaded = view;
        view.SendNavigated(new WebNavigatedEventArgs(WebNavigationEvent.NewPage, view.Source, url, WebNavigationResult.Success));
    }
}
