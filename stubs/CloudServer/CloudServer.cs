// Stand-in for the Google servers (OAuth consent and token endpoints, Drive v3, Gmail v1, Plus v1)
// and the iCloud servers (sign-in, two-factor, backup list): one HttpListener on 127.0.0.1 whose
// answers are computed from a data folder (layout in README). Tokens, passwords and codes not found
// in the data are refused as the real services refuse them.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace CloudServer
{
    public sealed class CloudServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly GoogleAnswers google;
        private readonly ICloudAnswers icloud;

        public CloudServer(string dataFolder)
        {
            google = new GoogleAnswers(Path.Combine(dataFolder, "google"));
            icloud = new ICloudAnswers(Path.Combine(dataFolder, "icloud"));
        }

        /// <summary>
        /// The base URL, e.g. "http://127.0.0.1:8080/".
        /// </summary>
        public string Url { get; private set; }

        /// <summary>
        /// Starts listening on 127.0.0.1; port 0 picks a free one. Returns the base URL.
        /// </summary>
        public string Start(int port = 0)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Url = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(Url);
            listener.Start();
            Task.Run(Listen);
            return Url;
        }

        private async Task Listen()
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
                var _ = Task.Run(() => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var request = new Request(context, Url);
            try
            {
                var path = request.Path;
                if (path.StartsWith("setup/ws/1/") || path.StartsWith("mbs/"))
                    icloud.Answer(request);
                else
                    google.Answer(request);
            }
            catch (Exception e)
            {
                request.Json(500, new JObject { { "error", e.Message } });
            }
        }

        public void Dispose()
        {
            if (listener.IsListening)
                listener.Stop();
            listener.Close();
        }
    }

    /// <summary>
    /// One request and the means to answer it.
    /// </summary>
    internal sealed class Request
    {
        private readonly HttpListenerContext context;
        private string body;

        public Request(HttpListenerContext context, string baseUrl)
        {
            this.context = context;
            BaseUrl = baseUrl;
            Path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath.TrimStart('/'));
        }

        public string BaseUrl { get; }

        /// <summary>
        /// The path without the leading slash, unescaped.
        /// </summary>
        public string Path { get; }

        public string Method => context.Request.HttpMethod;

        public string Query(string name) => context.Request.QueryString[name];

        public string Header(string name) => context.Request.Headers[name];

        public string Cookie(string name) => context.Request.Cookies[name]?.Value;

        public string Body
        {
            get
            {
                if (body == null)
                    using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                        body = reader.ReadToEnd();
                return body;
            }
        }

        public JObject JsonBody => string.IsNullOrWhiteSpace(Body) ? new JObject() : JObject.Parse(Body);

        public void SetCookie(string name, string value)
        {
            context.Response.Headers.Add("Set-Cookie", name + "=" + value + "; Path=/");
        }

        public void Json(int status, JToken json)
        {
            Bytes(status, "application/json; charset=UTF-8", Encoding.UTF8.GetBytes(json.ToString()));
        }

        public void Redirect(string location)
        {
            context.Response.StatusCode = 302;
            context.Response.Headers.Add("Location", location);
            context.Response.Close();
        }

        /// <summary>
        /// Answers with the bytes; a "Range: bytes=a-b" request gets that slice with status 206.
        /// </summary>
        public void Bytes(int status, string contentType, byte[] data)
        {
            var response = context.Response;
            var offset = 0;
            var count = data.Length;
            var range = Header("Range");
            if (status == 200 && range != null && range.StartsWith("bytes="))
            {
                var bounds = range.Substring(6).Split('-');
                offset = Math.Min(int.Parse(bounds[0]), data.Length);
                var end = bounds.Length > 1 && bounds[1] != "" ? Math.Min(int.Parse(bounds[1]), data.Length - 1) : data.Length - 1;
                count = Math.Max(0, end - offset + 1);
                status = 206;
                response.AddHeader("Content-Range", string.Format("bytes {0}-{1}/{2}", offset, offset + count - 1, data.Length));
            }
            response.StatusCode = status;
            response.ContentType = contentType;
            response.ContentLength64 = count;
            response.OutputStream.Write(data, offset, count);
            response.Close();
        }
    }

    /// <summary>
    /// Reads the JSON files of the data folder.
    /// </summary>
    internal static class DataFile
    {
        public static JObject Read(string path)
        {
            return File.Exists(path) ? JObject.Parse(File.ReadAllText(path)) : new JObject();
        }
    }

    /// <summary>
    /// Tokens, codes and sessions handed out since the server started.
    /// </summary>
    internal sealed class Grants
    {
        private readonly ConcurrentDictionary<string, string> granted = new ConcurrentDictionary<string, string>();

        public string Grant(string prefix, string owner)
        {
            var token = prefix + Guid.NewGuid().ToString("N");
            granted[token] = owner;
            return token;
        }

        /// <summary>
        /// The owner the token was granted to, or null for a token never granted.
        /// </summary>
        public string Owner(string token)
        {
            string owner;
            return token != null && granted.TryGetValue(token, out owner) ? owner : null;
        }

        public void Revoke(string token)
        {
            string owner;
            granted.TryRemove(token, out owner);
        }
    }
}
