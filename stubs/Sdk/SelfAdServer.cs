// Stand-in for the in-house self-ad server: an HTTP server on 127.0.0.1 (a free port) serving the
// ad list (an ini: self_percent, count, [item_N] sorted_order/numid/sha1/android_url/iphone_url),
// the ad images adv2_android_{numid}.jpg (small placeholder bytes; the list's SHA-1 is computed
// from the bytes served) and an empty answer to other .php pings. Start maps every host that is
// not this machine to it in WWW.HostMap ("*") until Stop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;

public static class SelfAdServer
{
    static readonly string[] sNumIds = { "101", "102", "103" };
    static HttpListener sListener;

    public static string BaseUrl { get; private set; }

    // Paths asked for, in order.
    public static readonly List<string> Requests = new List<string>();

    public static string Start()
    {
        if (sListener != null)
        {
            return BaseUrl;
        }
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();

        sListener = new HttpListener();
        sListener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        sListener.Start();
        BaseUrl = "http://127.0.0.1:" + port + "/";
        WWW.HostMap["*"] = "127.0.0.1:" + port;
        HttpListener listener = sListener;
        Task.Run(() => Serve(listener));
        return BaseUrl;
    }

    public static void Stop()
    {
        if (sListener == null)
        {
            return;
        }
        WWW.HostMap.Remove("*");
        sListener.Close();
        sListener = null;
        BaseUrl = null;
    }

    static async Task Serve(HttpListener listener)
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
            string path = context.Request.Url.AbsolutePath;
            lock (Requests)
            {
                Requests.Add(path);
            }
            byte[] body = Answer(Path.GetFileName(path));
            context.Response.StatusCode = body != null ? 200 : 404;
            body = body ?? new byte[0];
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }

    static byte[] Answer(string file)
    {
        if (file.EndsWith("_ini.php"))
        {
            StringBuilder ini = new StringBuilder();
            ini.Append("self_percent=20\ncount=").Append(sNumIds.Length).Append('\n');
            for (int i = 0; i < sNumIds.Length; i++)
            {
                string sha1 = Convert.ToHexString(SHA1.HashData(Image(sNumIds[i]))).ToLowerInvariant();
                ini.Append("\n[item_").Append(i).Append("]\n")
                    .Append("sorted_order=").Append(i).Append('\n')
                    .Append("numid=").Append(sNumIds[i]).Append('\n')
                    .Append("sha1=").Append(sha1).Append('\n')
                    .Append("android_url=https://play.example/ad").Append(sNumIds[i]).Append('\n')
                    .Append("iphone_url=https://apps.example/ad").Append(sNumIds[i]).Append('\n');
            }
            return Encoding.UTF8.GetBytes(ini.ToString());
        }
        foreach (string numid in sNumIds)
        {
            if (file == "adv2_android_" + numid + ".jpg")
            {
                return Image(numid);
            }
        }
        return file.EndsWith(".php") ? new byte[0] : null;
    }

    // A placeholder image: JPEG start and end markers around a text naming the ad.
    static byte[] Image(string numid)
    {
        byte[] text = Encoding.ASCII.GetBytes("placeholder ad " + numid);
        byte[] jpg = new byte[text.Length + 4];
        jpg[0] = 0xFF;
        jpg[1] = 0xD8;
        text.CopyTo(jpg, 2);
        jpg[jpg.Length - 2] = 0xFF;
        jpg[jpg.Length - 1] = 0xD9;
        return jpg;
    }
}
