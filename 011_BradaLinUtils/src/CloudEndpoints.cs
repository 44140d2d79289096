using System.Configuration;

namespace BradaLin.Utils
{
    /// <summary>
    /// Where the downloaders send their requests. By default the real Google and iCloud services;
    /// when ServerUrl is set (app setting "cloudServerUrl", e.g. "http://127.0.0.1:8080/"), every
    /// URL points at that one server instead.
    /// </summary>
    public static class CloudEndpoints
    {
        private static string serverUrl = ConfigurationManager.AppSettings["cloudServerUrl"];

        /// <summary>
        /// Base URL of the server that answers in place of Google and iCloud, or null for the real
        /// services. A missing trailing slash is added.
        /// </summary>
        public static string ServerUrl
        {
            get { return string.IsNullOrEmpty(serverUrl) ? null : serverUrl.TrimEnd('/') + "/"; }
            set { serverUrl = value; }
        }

        public static string GoogleAuthUrl
        {
            get { return (ServerUrl ?? "https://accounts.google.com/") + "o/oauth2/auth"; }
        }

        public static string GoogleTokenUrl
        {
            get { return (ServerUrl ?? "https://accounts.google.com/") + "o/oauth2/token"; }
        }

        public static string GoogleRevokeUrl
        {
            get { return (ServerUrl ?? "https://accounts.google.com/") + "o/oauth2/revoke"; }
        }

        /// <summary>
        /// The BaseUri for a Google API client, e.g. "drive/v3/", or null for the client's own default.
        /// </summary>
        public static string GoogleApiBaseUri(string servicePath)
        {
            return ServerUrl == null ? null : ServerUrl + servicePath;
        }

        /// <summary>
        /// Base of the iCloud setup service (sign-in and two-factor calls), ending with a slash.
        /// </summary>
        public static string ICloudSetupUrl
        {
            get { return (ServerUrl ?? "https://setup.icloud.com/") + "setup/ws/1/"; }
        }
    }
}
