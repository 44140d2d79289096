/*
 * Maps authentication method keys to their help entries so the help can be looked up by key.
 */
using System.Collections.Generic;

namespace EvidenceCenter.Forms.Downloader
{
    class DownloaderHelpManager
    {
        private Dictionary<string, DownloaderHelp> _helpByAuthenticationMethod = new Dictionary<string, DownloaderHelp>();

        /// <summary>
        /// Dictionary.Add throws ArgumentException when the key is already registered, so each
        /// method has at most one help entry; a null key throws ArgumentNullException.
        /// </summary>
        public void AddAuthenticationMethodHelp(string authenticationMethodKey, DownloaderHelp help)
        {
            _helpByAuthenticationMethod.Add(authenticationMethodKey, help);
        }

        public DownloaderHelp GetHelpByAuthenticationMethod(string authenticationMethodKey)
        {
            // Null for a key with no registered help.
            DownloaderHelp help;
            return _helpByAuthenticationMethod.TryGetValue(authenticationMethodKey, out help) ? help : null;
        }
    }
}
