/*
 * Saves a web view's cookies for a URL to a file for each host, under local application data, and
 * loads them back into the Android cookie manager later. Save writes the cookie string to
 * <LocalApplicationData>/<host>/cookies, one ';'-separated piece per line, replacing what was
 * there. Open replays each line of that file as a cookie for the URL, so Open finds nothing until
 * Save has run for that host.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Environment = System.Environment;
using IOPath = System.IO.Path;
using System.Threading.Tasks;
using System.IO;



public static class Ext
{
    public static string GetString(this Cookie cookie)
    {
     return JsonConvert.SerializeObject(cookie);
    }
    public static Cookie GetCookie(this string str)
    {
        // Expects a JSON object with Name, Value, Path and Domain keys, as GetString produces;
        // other properties are ignored, and a missing key throws on ToString.
        var cookieData = Newtonsoft.Json.Linq.JObject.Parse(str);
        return new Cookie()
        {
            Name = cookieData["Name"].ToString(),
            Value = cookieData["Value"].ToString(),
            Path = cookieData["Path"].ToString(),
            Domain = cookieData["Domain"].ToString()
        };
    }

    public static void Save(this  Xamarin.Forms.WebView webView, Uri url)
    {
        try
        {
            var cookieManager = Android.Webkit.CookieManager.Instance;

            var cookies = cookieManager.GetCookie(url.AbsoluteUri);

            var folderPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

            // Wait blocks until the host folder and the empty file exist, so the write below has
            // its folder.
            Task.Run(() =>
            {
                if (!Directory.Exists(IOPath.Combine(folderPath, url.Host)))
                {
                    Directory.CreateDirectory(IOPath.Combine(folderPath, url.Host));
                }
                if (!File.Exists(IOPath.Combine(folderPath, url.Host, "cookies")))
                {
                    File.Create(IOPath.Combine(folderPath, url.Host, "cookies")).Dispose();
                }
            }).Wait();

            List<string> lines = new List<string>();

            // For "a=1; b=2" this gives the lines "a=1" and " b=2", keeping the leading space.
            foreach (string word in cookies.Split(';'))
                lines.Add(word);

            File.WriteAllLines(IOPath.Combine(folderPath, url.Host, "cookies"), lines);
        }
        catch (Exception ex)
        {
            ex.Data.ToString();
        }
    }

    public static void Open(this Xamarin.Forms.WebView webView, Uri url)
    {
        var folderPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        if (!File.Exists(IOPath.Combine(folderPath, url.Host, "cookies")))
            return;

        var cookie = "";

        using (StreamReader reader = new StreamReader(IOPath.Combine(folderPath, url.Host, "cookies")))
        {
            // Each stored line is passed on unchanged, so the leading spaces Save kept are set
            // back as written.
            while ((cookie = reader.ReadLine()) != null)
            {
                Android.Webkit.CookieManager.Instance.SetCookie(url.ToString(), cookie);
            }

        }
    }
}
