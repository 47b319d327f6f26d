// A stand-in for the game's API server (a game's server, not rebuilt): it answers the game's app info
// request on 127.0.0.1, at a free port, and 404 to anything else.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

public class GameApiServer : IDisposable
{
    private readonly HttpListener listener = new HttpListener();

    /// <summary>
    /// The API root, to put in HttpConst.Url.
    /// </summary>
    public readonly string Url;

    public GameApiServer()
    {
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        Url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/api/v1/";
        free.Stop();
        listener.Prefixes.Add(Url);
        listener.Start();
        Serve();
    }

    /// <summary>
    /// cardrift/appConfigData?conf_key=url_gameapp&amp;game_id=N gives a JSON body whose game_url is
    /// made from N.
    /// </summary>
    private async void Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try
            {
                context = await listener.GetContextAsync();
            }
            catch (Exception)
            {
                return;
            }
            HttpListenerRequest request = context.Request;
            int gameId;
            if (request.Url.AbsolutePath.EndsWith("/cardrift/appConfigData") && request.QueryString["conf_key"] == "url_gameapp"
                && int.TryParse(request.QueryString["game_id"], out gameId))
            {
                byte[] body = Encoding.UTF8.GetBytes("{\"code\":0,\"game_url\":\"" + Url + "games/" + gameId + "/\"}");
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(body, 0, body.Length);
            }
            else
            {
                context.Response.StatusCode = 404;
            }
            context.Response.Close();
        }
    }

    public void Dispose()
    {
        listener.Close();
    }
}
