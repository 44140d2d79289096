using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using BradaLin.Utils;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Auth.OAuth2.Flows;

namespace BradaLin.Google
{
    internal static class RefreshTokenAuthenticator
    {
        /// <summary>
        /// Exchanges a refresh token for a fresh access token under the given scopes. The flow stays
        /// alive with the credential, which uses it for later refreshes. A refused token throws
        /// TokenResponseException.
        /// </summary>
        public static async Task<UserCredential> Authenticate(string refreshToken, IEnumerable<string> scopes, CancellationToken cancellationToken)
        {
            var codeFlow = new AuthorizationCodeFlow(new AuthorizationCodeFlow.Initializer(CloudEndpoints.GoogleAuthUrl, CloudEndpoints.GoogleTokenUrl)
            {
                ClientSecrets = new ClientSecrets { ClientId = Authorization.ClientId, ClientSecret = Authorization.ClientSecret },
                Scopes = scopes
            });
            var response = await GoogleRequestHelper.Execute(ct => codeFlow.RefreshTokenAsync("user", refreshToken, ct), cancellationToken);
            return new UserCredential(codeFlow, "user", response);
        }
    }
}
