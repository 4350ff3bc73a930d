// Stand-in for the remote config server and the site it hands out, on this machine:
// GET /start answers the start address (empty when none was given); any other path answers the
// page "visit N" and sets the cookie visits=N, N being one more than the request's visits cookie.
using System.Net;
using System.Text;
using System.Threading.Tasks;

public static class Server
{
    public static HttpListener Start(string prefix, string startAddress)
    {
        var listener = new HttpListener();
        listener.Prefixes.Add(prefix);
        listener.Start();
        Task.Run(async () =>
        {
            while (listener.IsListening)
                Answer(await listener.GetContextAsync(), startAddress ?? "");
        });
        return listener;
    }

    static void Answer(HttpListenerContext context, string startAddress)
    {
        var body = startAddress;
        if (context.Request.Url.AbsolutePath != "/start")
        {
            var visits = int.Parse(context.Request.Cookies["visits"]?.Value ?? "0") + 1;
            context.Response.Headers.Add("Set-Cookie", "visits=" + visits);
            body = "visit " + visits;
        }
        var bytes = Encoding.UTF8.GetBytes(body);
        context.Response.OutputStream.Write(bytes);
        context.Response.Close();
    }
}
