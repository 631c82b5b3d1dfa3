// Stand-in for the TV service and the stream engine (not the real ones). From the data file it is
// given it serves the login, the channel list and each channel's guide, whose times are minutes
// from this program's start; on the engine port it streams bytes for each channel's content id.
// Usage: TvService.exe DATA.json [SERVICE_PORT=8090] [ENGINE_PORT=4212]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

static class TvService
{
    static readonly DateTime Started = DateTime.Now;
    static readonly HashSet<string> Sessions = new HashSet<string>();
    static JObject data;

    static void Main(string[] args)
    {
        data = JObject.Parse(File.ReadAllText(args[0]));
        string servicePort = args.Length > 1 ? args[1] : "8090", enginePort = args.Length > 2 ? args[2] : "4212";
        Listen(servicePort, Answer);
        Listen(enginePort, Stream);
        Console.WriteLine("TV service on port {0}, stream engine on port {1}", servicePort, enginePort);
        Thread.Sleep(Timeout.Infinite);
    }

    static void Listen(string port, Action<HttpListenerContext> serve)
    {
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        new Thread(() =>
        {
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                new Thread(() => serve(context)) { IsBackground = true }.Start();
            }
        }) { IsBackground = true }.Start();
    }

    static void Answer(HttpListenerContext context)
    {
        var query = context.Request.QueryString;
        object answer = null;
        if (context.Request.Url.AbsolutePath == "/login")
        {
            if (query["login"] == (string)data["account"]["login"] && query["password"] == (string)data["account"]["password"])
            {
                string session = Guid.NewGuid().ToString();
                lock (Sessions)
                    Sessions.Add(session);
                answer = new { session };
            }
        }
        else if (query["session"] != null && HasSession(query["session"]))
        {
            var channels = data["channels"].Select(channel => new
            {
                id = (int)channel["id"],
                name = (string)channel["name"],
                group_name = (string)channel["group_name"],
                epg_id = (int)channel["epg_id"],
                content_id = (string)channel["content_id"],
                programmes = channel["programmes"]
            });
            if (context.Request.Url.AbsolutePath == "/channels")
                answer = channels.Select(channel => new { channel.id, channel.name, channel.group_name, channel.epg_id, channel.content_id });
            else if (context.Request.Url.AbsolutePath == "/epg")
                answer = channels.Where(channel => channel.epg_id.ToString() == query["id"]).SelectMany(channel => channel.programmes.Select(programme => new
                {
                    name = (string)programme["name"],
                    StartTime = Started.AddMinutes((double)programme["start"]),
                    EndTime = Started.AddMinutes((double)programme["end"]),
                    channel_id = channel.id
                }));
        }
        context.Response.StatusCode = answer == null ? 403 : 200;
        byte[] body = Encoding.UTF8.GetBytes(answer == null ? "refused" : JsonConvert.SerializeObject(answer));
        context.Response.OutputStream.Write(body, 0, body.Length);
        context.Response.Close();
    }

    static bool HasSession(string session)
    {
        lock (Sessions)
            return Sessions.Contains(session);
    }

    static void Stream(HttpListenerContext context)
    {
        string id = context.Request.Url.AbsolutePath.Replace("/content/", "");
        if (!data["channels"].Any(channel => (string)channel["content_id"] == id))
        {
            context.Response.StatusCode = 404;
            context.Response.Close();
            return;
        }
        context.Response.SendChunked = true;
        byte[] chunk = Encoding.ASCII.GetBytes(string.Concat(Enumerable.Repeat(id, 4096 / id.Length + 1))).Take(4096).ToArray();
        try
        {
            while (true)
            {
                context.Response.OutputStream.Write(chunk, 0, chunk.Length);
                Thread.Sleep(100);
            }
        }
        catch (Exception)
        {
            // The client has closed the stream.
        }
    }
}
