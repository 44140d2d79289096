/*
 * Runs an OAuth authorization for the given client secrets and scopes and returns only the refresh
 * token. The data store passed to the broker keeps nothing, so no earlier token is found and none
 * is saved. When CloudEndpoints.ServerUrl is set, the flow uses the CloudEndpoints URLs and a
 * headless code receiver. Without it, the broker's default flow runs. Errors other than
 * cancellation are logged and then rethrown.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using BradaLin.Utils;
using Fennetor.IO.Driver;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Auth.OAuth2.Flows;
using Google.Apis.StandIns;
using Google.Apis.Drive.v3;
using Google.Apis.Util.Store;

namespace BradaLin.Google
{
    /// <summary>
    /// Every read of this store yields default(T), and every write, delete and clear completes at
    /// once without keeping anything.
    /// </summary>
    internal sealed class DummyDataStore : IDataStore
    {
        public Task StoreAsync<T>(string key, T value)
        {
            return TaskEx.Delay(0); // do nothing
        }

        public Task DeleteAsync<T>(string key)
        {
            return TaskEx.Delay(0); // do nothing
        }

        public Task<T> GetAsync<T>(string key)
        {
            return TaskEx.FromResult(default(T)); // do nothing
        }

        public Task ClearAsync()
        {
            return TaskEx.Delay(0); // do nothing
        }
    }

    /// <summary>
    /// Google's sign-in flow with the authorization and token URLs of CloudEndpoints.
    /// </summary>
    internal sealed class EndpointFlowInitializer : GoogleAuthorizationCodeFlow.Initializer
    {
        public EndpointFlowInitializer() : base(CloudEndpoints.GoogleAuthUrl, CloudEndpoints.GoogleTokenUrl, CloudEndpoints.GoogleRevokeUrl)
        {
        }
    }

    internal static class ManualAuthenticator
    {
        /// <summary>
        /// The result is the credential's refresh token. The "user" key only names the entry in a
        /// store that discards it.
        /// </summary>
        public static async Task<string> AuthenticateManually(CancellationToken cancellationToken, ClientSecrets secrets, IEnumerable<string> scopes, IIoLogger log)
        {
            try
            {
                // Pointed at a stand-in server, its consent screen is answered without a browser.
                var userCredential = CloudEndpoints.ServerUrl == null
                    ? await GoogleWebAuthorizationBroker.AuthorizeAsync(secrets, scopes,
                        "user", cancellationToken, new DummyDataStore())
                    : await GoogleWebAuthorizationBroker.AuthorizeAsync(new EndpointFlowInitializer { ClientSecrets = secrets }, scopes,
                        "user", cancellationToken, new DummyDataStore(), new HeadlessCodeReceiver());

                log.LogMessage("Successfully authenticated");

                return userCredential.Token.RefreshToken;
            }
            catch (OperationCanceledException)
            {
                // Cancellation is rethrown without being logged as an authentication error.
                throw;
            }
            catch (Exception e)
            {
                // The exception is logged and then rethrown unchanged, so the caller still decides
                // how to handle it.
                log.LogError("Authentication error", e);
                throw;
            }
        }
    }
}
