using System.Net;
using BradaLin.Utils;

namespace EvidenceCenter.Helpers
{
    /// <summary>
    /// Tells whether the cloud services can be reached.
    /// </summary>
    internal static class InternetHelper
    {
        private const string ProbeUrl = "http://www.google.com/";
        private const int ProbeTimeoutMs = 5000;

        /// <summary>
        /// Requests the cloud server (CloudEndpoints.ServerUrl when set); any HTTP answer, also an
        /// error status, counts as connected.
        /// </summary>
        public static bool CheckForInternetConnection()
        {
            try
            {
                var request = WebRequest.Create(CloudEndpoints.ServerUrl ?? ProbeUrl);
                request.Timeout = ProbeTimeoutMs;
                using (request.GetResponse())
                {
                    return true;
                }
            }
            catch (WebException e)
            {
                if (e.Response != null)
                {
                    e.Response.Close();
                    return true;
                }
                return false;
            }
        }
    }
}
