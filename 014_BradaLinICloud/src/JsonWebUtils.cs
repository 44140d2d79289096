namespace BradaLin.ICloud
{
    using System;
    using System.IO;
    using System.Net;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// JSON requests within one iCloud web session: the cookies the server sets are kept in the
    /// container and sent with every later request. An HTTP error status throws WebException.
    /// </summary>
    internal static class JsonWebUtils
    {
        public static Task<JObject> GetRequest(string url, CookieContainer cookies, CancellationToken cancellationToken)
        {
            return SendRequest(url, "GET", cookies, null, cancellationToken);
        }

        public static Task<JObject> PostRequest(string url, CookieContainer cookies, JObject body, CancellationToken cancellationToken)
        {
            return SendRequest(url, "POST", cookies, body, cancellationToken);
        }

        private static async Task<JObject> SendRequest(string url, string method, CookieContainer cookies, JObject body, CancellationToken cancellationToken)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method;
            request.CookieContainer = cookies;
            request.Accept = "application/json";
            // Apple's web services answer only requests that come from the iCloud web page.
            request.Headers["Origin"] = "https://www.icloud.com";

            // Aborting on cancellation makes the pending call throw WebException. The filter below
            // turns that into OperationCanceledException only when the token has fired, so network
            // and HTTP errors still arrive as WebException. Disposing the registration stops a
            // late cancel from aborting anything after return.
            using (cancellationToken.Register(request.Abort))
            {
                try
                {
                    if (body != null)
                    {
                        // Compact JSON, encoded as UTF-8 without a byte order mark.
                        var data = Encoding.UTF8.GetBytes(body.ToString(Newtonsoft.Json.Formatting.None));
                        request.ContentType = "application/json";
                        using (var stream = await request.GetRequestStreamAsync())
                            await stream.WriteAsync(data, 0, data.Length);
                    }

                    using (var response = await request.GetResponseAsync())
                    using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    {
                        var text = await reader.ReadToEndAsync();
                        // An empty or whitespace-only body becomes an empty object instead of a
                        // parse error.
                        return string.IsNullOrWhiteSpace(text) ? new JObject() : JObject.Parse(text);
                    }
                }
                catch (WebException) when (cancellationToken.IsCancellationRequested)
                {
                    throw new OperationCanceledException(cancellationToken);
                }
            }
        }
    }
}
