namespace BradaLin.ICloud
{
    using System.Net;
    using System.Threading;
    using System.Threading.Tasks;
    using BradaLin.Utils;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// Signs in to iCloud with Apple ID and password; when the account asks for two-factor
    /// authentication, the user is asked for a fresh code. The cookies of the session end up in
    /// the container.
    /// </summary>
    internal static class ICloudAuthenticator
    {
        /// <summary>
        /// Returns the account data of the sign-in answer (dsInfo, webservices). A refused password
        /// throws WebException; a refused code throws from TwoFactorAuthenticationTask.
        /// </summary>
        public static async Task<JObject> Login(string appleId, string password, CookieContainer cookies, CancellationToken cancellationToken)
        {
            var account = await JsonWebUtils.PostRequest(CloudEndpoints.ICloudSetupUrl + "login", cookies,
                new JObject { { "apple_id", appleId }, { "password", password }, { "extended_login", false } }, cancellationToken);

            if (account["hsaChallengeRequired"] != null && (bool)account["hsaChallengeRequired"])
            {
                // A code cached from an earlier session would not be valid for this one.
                TwoFactorAuthenticationTask.ResetCachedVerificationCode();
                await TwoFactorAuthenticationTask.GetVerificationCode(cookies, appleId);
            }

            return account;
        }
    }
}
