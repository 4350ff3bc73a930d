// Stand-in for Android's own classes that the app uses (no Android runs here): an activity with
// its attribute and bundle, and CookieManager as a working in-memory cookie jar per host.
using System;
using System.Collections.Generic;

namespace Android.OS
{
    public class Bundle
    {
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public bool MainLauncher { get; set; }
    }

    public class Activity
    {
        protected virtual void OnCreate(Android.OS.Bundle savedInstanceState)
        {
        }
    }
}

namespace Android.Webkit
{
    public class CookieManager
    {
        public static CookieManager Instance { get; } = new CookieManager();

        // host -> cookie name -> "name=value", in the order they were first set
        readonly Dictionary<string, Dictionary<string, string>> jar = new Dictionary<string, Dictionary<string, string>>();

        public string GetCookie(string url)
        {
            lock (jar)
                return jar.TryGetValue(new Uri(url).Host, out var cookies) ? string.Join("; ", cookies.Values) : null;
        }

        public void SetCookie(string url, string value)
        {
            var pair = value.Split(';')[0].Trim();
            lock (jar)
            {
                var host = new Uri(url).Host;
                if (!jar.ContainsKey(host))
                    jar[host] = new Dictionary<string, string>();
                jar[host][pair.Split('=')[0]] = pair;
            }
        }
    }
}
