/*
 * Declares cloud-specific members whose versions here all throw NotImplementedException, so a
 * derived control has to override each one that gets called. A static factory builds the concrete
 * control from the cloud name in the options, and a helper puts the online help URL into help
 * text.
 */
using System;
using System.Collections.Generic;
using BradaLin.Gui;
using EvidenceCenter.Acquisition;
using EvidenceCenter.Acquisition.CloudImager;

namespace EvidenceCenter.Forms.Acquisition.Cloud
{
    class CloudAuthenticationControl : BaseAuthenticationControl
    {
        public virtual void Fill(CloudImagerOptions options)
        {
            throw new NotImplementedException("Pure virtual function");
        }

        public virtual String AuthenticationMethodKey
        {
            get { throw new NotImplementedException("Pure virtual function"); }
        }

        public virtual bool IsConsentScreenAuthorization()
        {
            throw new NotImplementedException("Pure virtual function");
        }

        public virtual IEnumerable<Protocol> SelectedProtocols
        {
            get { throw new NotImplementedException("Pure virtual function"); }
        }

        protected const string _onlineManualHrefPlaceholder = "__online_manual_ref_placeholder__";

        /// <summary>
        /// Every occurrence of the placeholder is replaced, so text containing
        /// href="__online_manual_ref_placeholder__" comes back with AcquisitionTool.OnlineHelpUrl
        /// as the href; text without the placeholder comes back unchanged.
        /// </summary>
        protected static String ReplaceOnlineManualLinkHref(string text)
        {
            return text.Replace(_onlineManualHrefPlaceholder, AcquisitionTool.OnlineHelpUrl);
        }

        /// <summary>
        /// Matches the exact strings SelectCloudTypePage writes. Google Drive and Google Plus share
        /// one control, and any other name, null included, throws NotImplementedException.
        /// </summary>
        public static CloudAuthenticationControl CreateCloudAuthenticationControl(CloudImagerOptions options)
        {
            switch (options.DownloaderSettings.CloudName)
            {
                case "iCloud":
                    return new AuthenticationOptionsWithHelpControl();
                case "Google Drive":
                case "Google Plus":
                    return new GoogleAuthenticationControl();
                default:
                    throw new NotImplementedException();
            }
        }

        public override bool Authenticate()
        {
            throw new NotImplementedException("Pure virtual function");
        }
    }
}
