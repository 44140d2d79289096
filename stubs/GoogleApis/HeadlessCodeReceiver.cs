// Stand-in for the user's browser at the Google consent screen: instead of opening a browser and
// waiting for the redirect, it requests the authorization URL itself and reads the code from the
// redirect the (stand-in) authorization server answers with. Used only when the downloaders point
// at a stand-in server.
using System;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Auth.OAuth2.Requests;
using Google.Apis.Auth.OAuth2.Responses;

namespace Google.Apis.StandIns
{
    public sealed class HeadlessCodeReceiver : ICodeReceiver
    {
        /// <summary>
        /// Never listened on: the redirect is read from the Location header, not followed.
        /// </summary>
        public string RedirectUri => "http://127.0.0.1/authorize/";

        public async Task<AuthorizationCodeResponseUrl> ReceiveCodeAsync(AuthorizationCodeRequestUrl url, CancellationToken taskCancellationToken)
        {
            using (var client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }))
            using (var response = await client.GetAsync(url.Build(), taskCancellationToken).ConfigureAwait(false))
            {
                var location = response.Headers.Location;
                if (location == null)
                    throw new InvalidOperationException("The authorization server did not redirect: " + (int)response.StatusCode);
                return new AuthorizationCodeResponseUrl(location.Query.TrimStart('?').Split('&')
                    .Select(pair => pair.Split(new[] { '=' }, 2))
                    .ToDictionary(pair => Uri.UnescapeDataString(pair[0]), pair => pair.Length > 1 ? Uri.UnescapeDataString(pair[1]) : ""));
            }
        }
    }
}
