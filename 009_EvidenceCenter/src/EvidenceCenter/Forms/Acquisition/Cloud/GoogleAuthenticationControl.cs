/*
 * Authentication page for the clouds named "Google Drive" and "Google Plus", where a switch
 * chooses between a consent-screen login and a typed refresh token. The method key comes from the
 * cloud name in the options plus the switch state, and UpdateAuthenticationControl swaps the
 * hosted control from the cloud plugin's first protocol whenever that key changes. Fill must run
 * before anything else, because the key and the protocols both read the stored options. Validity,
 * authentication, cancel and settings calls are passed on to the hosted control when one exists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using BradaLin.Gui;
using EvidenceCenter.Acquisition;
using EvidenceCenter.Acquisition.CloudImager;
using CloudPluginInterface = EvidenceCenter.Acquisition.CloudImager.CloudPluginInterface;
using BradaLin.Google;
using EvidenceCenter.Acquisition.CloudImager.GoogleCloudPlugin;
using EvidenceCenter.Properties;
using Telerik.WinControls.UI;
using Wizard;

namespace EvidenceCenter.Forms.Acquisition.Cloud
{
    partial class GoogleAuthenticationControl : CloudAuthenticationControl
    {
        private System.ComponentModel.IContainer components;
        private RadRichTextEditor tbHelp;
        private RadPanel pnRefreshTocken;
        private RadLabel lbRefreshToken;
        private RadTextBox txRefreshToken;
        private RadPanel authenticationInfoPanel;
        private RadToggleSwitch tsUseRefreshToken;
        private RadLabel lbUseRefreshToken;

        public GoogleAuthenticationControl()
        {
            InitializeComponent();

            // Keeps the inner rich text box's background in step with this control's background.
            BackColorChanged += (sender, args) => ((Telerik.WinForms.RichTextEditor.RadRichTextBox)this.tbHelp.RootElement.Children[0]).BackColor = this.BackColor;
        }

        /// <summary>
        /// Set by Fill and read by AuthenticationMethodKey and SelectedProtocols.
        /// </summary>
        private CloudImagerOptions options;
        public override void Fill(CloudImagerOptions options)
        {
            this.options = options;

            // The help image is written to a temp file so that the HTML img tag can point to it.
            string imageFileName = HtmlResourceHelper.SaveResourceFileToTempFolder("cloud_authorization_google_consent_screen.png");
            tbHelp.Text =
                ReplaceOnlineManualLinkHref(Terms.CloudAuthenticationGoogleConsentScreen) +
                String.Format("<br/><br/><img src=\"{0}\"/>", imageFileName);

            // Builds the hosted control for the switch state as it stands, before any saved token
            // is applied.
            UpdateAuthenticationControl();

            // Looks for settings saved under the current key, then under its alternative. For
            // example, with "Google Drive" and the switch off, the key is "Google Drive consent
            // screen" and the fallback is "Google Drive refresh token". With the switch on, the
            // alternative is an empty string.
            ProtocolSettings settings =
                options.DownloaderSettings.ProtocolSettings.FirstOrDefault(_ => _.AuthenticationMethodKey == AuthenticationMethodKey) ??
                options.DownloaderSettings.ProtocolSettings.FirstOrDefault(_ => _.AuthenticationMethodKey == AlternativeAuthenticationMethodKey);
            if (settings != null)
            {
                RefreshTokenAuthenticationSettings authenticationSettings = settings.AuthenticationSettings as RefreshTokenAuthenticationSettings;
                // A saved non-blank token turns the switch on and fills the text box; if settings
                // exist without one, the switch is turned off, and if no settings are found the
                // switch is left as it is.
                if (authenticationSettings != null && !string.IsNullOrWhiteSpace(authenticationSettings.RefreshToken))
                {
                    UseRefreshToken = true;
                    txRefreshToken.Text = authenticationSettings.RefreshToken;
                }
                else
                    UseRefreshToken = false;
            }
        }

        public override string AuthenticationMethodKey
        {
            get 
            {
                switch (options.DownloaderSettings.CloudName)
                {
                    case "Google Drive": return UseRefreshToken ? "Google Drive refresh token" : "Google Drive consent screen";
                    case "Google Plus": return UseRefreshToken ? "Google Plus refresh token" : "Google Plus consent screen";
                    default: return null;
                }
            }
        }

        private string AlternativeAuthenticationMethodKey
        {
            get
            {
                // Only the two consent-screen keys have an alternative; any other key, including
                // null, gives an empty string.
                switch (AuthenticationMethodKey)
                {
                    case "Google Drive consent screen": return "Google Drive refresh token";
                    case "Google Plus consent screen": return "Google Plus refresh token";
                    default: return string.Empty;
                }
            }
        }

        public override bool IsConsentScreenAuthorization()
        {
            return AuthenticationMethodKey == "Google Drive consent screen" || 
                   AuthenticationMethodKey == "Google Plus consent screen";
        }

        /// <summary>
        /// Creates a new plugin each time it is read and returns null for any other cloud name.
        /// </summary>
        public override IEnumerable<Protocol> SelectedProtocols
        {
            get 
            {
                switch (options.DownloaderSettings.CloudName)
                {
                    case "Google Drive": return new GoogleDrivePlugin().Protocols;
                    case "Google Plus": return new GooglePlusPlugin().Protocols;
                    default: return null;
                }
            }
        }

        /// <summary>
        /// Key of the control built last. It starts as null, so for an unknown cloud, whose key is
        /// also null, no control is built.
        /// </summary>
        private string lastAuthenticationMethodKey;

        public void UpdateAuthenticationControl()
        {
            // Rebuilding only when the key changes keeps typing in the token box from recreating
            // the control.
            if (lastAuthenticationMethodKey != AuthenticationMethodKey)
            {
                lastAuthenticationMethodKey = AuthenticationMethodKey;

                if (authenticationControl != null)
                {
                    authenticationControl.ValidationStateChanged -= OnAuthenticationControlValidationStateChanged;
                }

                authenticationInfoPanel.Controls.Clear();

                // Only the first protocol of the plugin supplies the control and, below, the saved
                // settings.
                authenticationControl = (IAuthenticationControl)SelectedProtocols.First().AuthenticationControl(AuthenticationMethodKey);
                // When no control is returned the panel stays empty and IsValid is false; the key
                // is already recorded, so nothing is built again until the key changes.
                if (authenticationControl == null)
                    return;

                authenticationControl.ValidationStateChanged += OnAuthenticationControlValidationStateChanged;
                ((System.Windows.Forms.Control)authenticationControl).Dock = System.Windows.Forms.DockStyle.Fill;
                authenticationInfoPanel.Controls.Add((System.Windows.Forms.Control)authenticationControl);

                // Unlike the method-picker control, this fills every newly built control from the
                // saved protocol settings.
                ProtocolSettings settings = options.DownloaderSettings.GetProtocolSettings(CloudPluginInterface.ProtocolFactory.GetProtocolKey(SelectedProtocols.First()));
                if (settings != null)
                    authenticationControl.Fill(settings);

                FireValidChanged();
            }
        }

        private IAuthenticationControl authenticationControl;

        public override bool Authenticate()
        {
            return authenticationControl != null && authenticationControl.Authenticate();
        }


        public override void CancelAuthentication()
        {
            if (authenticationControl == null)
                return;
            authenticationControl.CancelAuthentication();
        }

        public override void UpdateSettings(ProtocolSettings settings)
        {
            settings.AuthenticationMethodKey = AuthenticationMethodKey;
            if (authenticationControl != null)
            {
                authenticationControl.UpdateSettings(settings);
            }
        }

        public override bool IsValid
        {
            get { return authenticationControl != null && authenticationControl.IsValid; }
        }

        private void OnAuthenticationControlValidationStateChanged(object sender, EventArgs e)
        {
            FireValidChanged();
        }

        private void UpdateHelpHeight(object sender, EventArgs e)
        {

        }

        private void tbHelpResize(object sender, EventArgs e)
        {

        }

        private void RefreshTokenTextBoxTextChanged(object sender, EventArgs e)
        {
            UpdateRefreshTokenControl();
        }

        /// <summary>
        /// First makes the hosted control match the switch, then passes it the trimmed token; a
        /// consent-screen control receives nothing.
        /// </summary>
        private void UpdateRefreshTokenControl()
        {
            UpdateAuthenticationControl();

            if (authenticationControl is RefreshTokenControl)
            {
                ((RefreshTokenControl) authenticationControl).RefreshToken = txRefreshToken.Text.Trim();
            }
        }

        /// <summary>
        /// The switch is the single source of the consent-screen or refresh-token choice inside
        /// AuthenticationMethodKey.
        /// </summary>
        private bool UseRefreshToken
        {
            get { return tsUseRefreshToken.Value; }
            set { tsUseRefreshToken.Value = value; }
        }

        /// <summary>
        /// The token box is editable only while the switch is on, and it gets focus when the switch
        /// turns on.
        /// </summary>
        private void TsUseRefreshTokenValueChanged(object sender, EventArgs e)
        {
            txRefreshToken.Enabled = UseRefreshToken;

            if (UseRefreshToken)
                txRefreshToken.Focus();

            UpdateRefreshTokenControl();
        }

        /// <summary>
        /// Lets a click on the label flip the switch, just as a click on the switch does.
        /// </summary>
        private void LbUseRefreshTokenClick(object sender, EventArgs e)
        {
            tsUseRefreshToken.Toggle(true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
