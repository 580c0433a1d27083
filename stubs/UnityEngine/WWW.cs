// Stand-in for Unity's WWW: real HTTP (HttpClient) and file:// reads in the background; a yield
// on it ends when the answer is in, and the frame clock (EngineHost.Tick) waits for a download started
// in that frame, so it is done by the next frame. Host names go through WWW.HostMap (then the
// DD_WWW_HOSTS variable, "host=127.0.0.1:PORT,..."; key "*" is every host not on this machine);
// an unmapped host is never called and answers an error.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        public static readonly Dictionary<string, string> HostMap = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        static readonly HttpClient sClient = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        readonly Task mTask;
        volatile bool mIsDone;
        string mError;
        byte[] mBytes;
        Texture2D mTexture;

        public WWW(string url)
        {
            this.url = url;
            Uri uri = new Uri(url);
            Uri target = uri.IsFile || uri.IsLoopback ? uri : Resolve(uri.Host, uri.PathAndQuery);
            mTask = Task.Run(() => Fetch(target));
            EngineHost.Tick += WaitOnTick;
        }

        public string url { get; private set; }

        public override bool keepWaiting
        {
            get { return !mIsDone; }
        }

        public string error
        {
            get { return mIsDone ? mError : null; }
        }

        public byte[] bytes
        {
            get { return mIsDone && mBytes != null ? mBytes : new byte[0]; }
        }

        public string text
        {
            get { return Encoding.UTF8.GetString(bytes); }
        }

        public Texture2D texture
        {
            get
            {
                if (mTexture == null)
                {
                    mTexture = new Texture2D(2, 2);
                    mTexture.LoadImage(bytes);
                }
                return mTexture;
            }
        }

        public static string EscapeURL(string s)
        {
            return WebUtility.UrlEncode(s);
        }

        public void Dispose()
        {
            EngineHost.Tick -= WaitOnTick;
        }

        void WaitOnTick()
        {
            EngineHost.Tick -= WaitOnTick;
            mTask.Wait(TimeSpan.FromSeconds(15));
        }

        // The mapped address for a host: HostMap, then DD_WWW_HOSTS, the host itself before "*".
        static Uri Resolve(string host, string pathAndQuery)
        {
            Dictionary<string, string> env = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string pair in (Environment.GetEnvironmentVariable("DD_WWW_HOSTS") ?? "").Split(','))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0)
                {
                    env[pair.Substring(0, eq).Trim()] = pair.Substring(eq + 1).Trim();
                }
            }
            string to;
            if (HostMap.TryGetValue(host, out to) || env.TryGetValue(host, out to)
                || HostMap.TryGetValue("*", out to) || env.TryGetValue("*", out to))
            {
                return new Uri("http://" + to + pathAndQuery);
            }
            return null;
        }

        async Task Fetch(Uri target)
        {
            try
            {
                if (target == null)
                {
                    mError = "Cannot resolve destination host";
                }
                else if (target.IsFile)
                {
                    mBytes = await File.ReadAllBytesAsync(target.LocalPath);
                }
                else
                {
                    using (HttpResponseMessage response = await sClient.GetAsync(target))
                    {
                        mBytes = await response.Content.ReadAsByteArrayAsync();
                        if (!response.IsSuccessStatusCode)
                        {
                            mError = (int)response.StatusCode + " " + response.ReasonPhrase;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                mError = e.Message;
            }
            mIsDone = true;
        }
    }
}
