using BradaLin.Utils;

namespace BradaLin.Google
{
    /// <summary>
    /// The OAuth client the downloaders sign in as.
    /// </summary>
    internal static class Authorization
    {
        public static string ClientId => Constants.BradaLinClientId;

        public static string ClientSecret => Constants.BradaLinClientSecret;
    }
}
