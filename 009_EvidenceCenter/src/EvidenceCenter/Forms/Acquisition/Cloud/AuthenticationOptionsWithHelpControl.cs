/*
 * Lets the user pick how to authenticate to the cloud named in the options, hosts the input
 * control for that method, and shows help for it. Fill looks up the plugin by cloud name, collects
 * the authentication methods of all its protocols into a set and builds one radio button per
 * method, checking the saved method or else the first one. Checking a button swaps in the control
 * that the matching protocol supplies and raises a validity change. IsValid, Authenticate,
 * CancelAuthentication and UpdateSettings are passed on to that hosted control. Help entries are
 * registered in the constructor under method keys, and UpdateHelpUi shows the entry for the
 * checked key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using EvidenceCenter.Acquisition;
using EvidenceCenter.Acquisition.CloudImager;
using CloudPluginInterface = EvidenceCenter.Acquisition.CloudImager.CloudPluginInterface;
using BradaLin.Gui;
using EvidenceCenter.Forms.Downloader;
using EvidenceCenter.Forms;
using EvidenceCenter.Helpers;
using EvidenceCenter.Properties;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Wizard;
using System.Windows.Forms;

namespace EvidenceCenter.Forms.Acquisition.Cloud
{
    class AuthenticationOptionsWithHelpControl : CloudAuthenticationControl
    {
        /// <summary>
        /// Control for the checked method, hosted in authenticationInfoPanel; it stays null until a
        /// button is checked, and while null IsValid and Authenticate return false.
        /// </summary>
        private IAuthenticationControl _authenticationControl = null;
        /// <summary>
        /// Plugin resolved in Fill; the radio-button handler and SelectedProtocols read its
        /// protocols, so they need Fill to have run first.
        /// </summary>
        private CloudPlugin _selectedCloudPlugin = null;
        private CloudImagerOptions _options;

        /// <summary>
        /// Maps method keys to help entries; InitializeHelp fills it and UpdateHelpUi reads it.
        /// </summary>
        private DownloaderHelpManager _helpManager = new DownloaderHelpManager();
        /// <summary>
        /// Fill resets this to false so that saved settings are loaded into only the first control
        /// hosted after Fill; controls shown after a later switch start without them.
        /// </summary>
        private bool _initialSettingsShown;

        private System.ComponentModel.IContainer components = null;

        public AuthenticationOptionsWithHelpControl()
        {
            // InitializeComponent must run first, because UpdateHelpUi reads
            // authenticationMethodLayout and writes tbHelp. No buttons exist yet, so the key is
            // null and the help text is set to empty.
            InitializeComponent();

            InitializeHelp();
            UpdateHelpUi();
        }

        public override void Fill(CloudImagerOptions options)
        {
            _options = options;
            _initialSettingsShown = false;
            // The saved CloudName is the only input used to pick the plugin.
            CloudPluginInterface.ProtocolFactory cnf = new CloudPluginInterface.ProtocolFactory();
            CloudPlugin currentPlugin = cnf.PluginFromName(options.DownloaderSettings.CloudName);
            InitializeUiBySelectedCloudPlugin(currentPlugin, options);
        }

        public override bool IsConsentScreenAuthorization()
        {
            return _authenticationControl is ConsentScreenControl;
        }
        

        private void PutControlIntoLayoutPanel(FlowLayoutPanel layout, RadControl ctrl)
        {
            layout.Controls.Add(ctrl);
        }

        private void ClearLayoutPanel(FlowLayoutPanel layout)
        {
            layout.Controls.Clear();
        }

        private void InitializeUiBySelectedCloudPlugin(CloudPlugin selectedPlugin, CloudImagerOptions options)
        {
            _selectedCloudPlugin = selectedPlugin;

            //remove radRadioButtons from FlowLayoutPanel
            ClearLayoutPanel(authenticationMethodLayout);

            //get common methods into HashSet
            HashSet<AuthenticationMethodInfo> authenticationMethodsSet = new HashSet<AuthenticationMethodInfo>();
            // The HashSet drops methods that several protocols share, using
            // AuthenticationMethodInfo's own equality, so each shared method gets one button.
            foreach (Protocol pr in selectedPlugin.Protocols)
                foreach (AuthenticationMethodInfo method in pr.AuthenticationMethods)
                    authenticationMethodsSet.Add(method);

            //create radRadioButtons
            InitializeRadButtons(options, authenticationMethodsSet);
        }

        private void InitializeRadButtons(CloudImagerOptions options, HashSet<AuthenticationMethodInfo> authenticationMethodsSet)
        {
            RadRadioButton firstRadioButton = null;


            bool authenticationMethodSelected = false;
            // Tab order starts at 1 and follows the set's enumeration order.
            int currTabIndex = 1;

            foreach (AuthenticationMethodInfo method in authenticationMethodsSet)
            {
                RadRadioButton radioButton = new RadRadioButton() 
                { 
                    Name = method.Key, 
                    Text = method.DisplayName 
                };
                // The handler is attached before the button is checked below, so checking it
                // already runs the handler and hosts that method's control.
                radioButton.CheckStateChanged += OnAuthenticationRadioButtonCheckedChanged;
                radioButton.TabIndex = currTabIndex++;
                PutControlIntoLayoutPanel(authenticationMethodLayout, radioButton);

                if (firstRadioButton == null)
                    firstRadioButton = radioButton;

                // Matches the saved key against the Key that also becomes the button's Name, which
                // AuthenticationMethodKey later returns.
                if (method.Key == options.DownloaderSettings.AuthenticationMethodKey)
                {
                    authenticationMethodSelected = true;
                    radioButton.IsChecked = true;
                    radioButton.Focus();
                }
            }

            // Falls back to the first button when no method matches the saved key; if the set is
            // empty nothing is checked and IsValid stays false.
            if (!authenticationMethodSelected && firstRadioButton != null)
            {
                firstRadioButton.IsChecked = true;
                firstRadioButton.Focus();
            }
        }

        

        /// <summary>
        /// Change some authentication method
        /// </summary>
        private void OnAuthenticationRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            // Checks every button and not just the sender, so the work is done for whichever
            // button is On when the event fires, whether the sender was being checked or
            // unchecked.
            foreach (RadControl ctrl in authenticationMethodLayout.Controls)
            {
                RadRadioButton radioButton = ctrl as RadRadioButton;
                if (radioButton.ToggleState == Telerik.WinControls.Enumerations.ToggleState.On)
                {
                    //we got some selected radRadioButton

                    string authenticationMethod = radioButton.Name;

                    // Detaches from the old control before it is replaced, so a control that is no
                    // longer shown cannot raise validity changes.
                    if (_authenticationControl != null)
                        _authenticationControl.ValidationStateChanged -= OnAuthenticationControlValidationStateChanged;

                    //clear authenticationInfoPanel
                    authenticationInfoPanel.Controls.Clear();

                    //get appropriate Protocol instance, that supports authenticationMethod
                    Protocol protocol = _selectedCloudPlugin.Protocols.First(p => p.HasMethod(authenticationMethod));

                    //get authenticationControl for authenticationMethod and put it in authenticationInfoPanel

                    OnAuthenticationMethodChanged(authenticationMethod);

                    // The chosen protocol creates the control; the cast requires it to be both a
                    // WinForms Control and an IAuthenticationControl.
                    Control control = protocol.AuthenticationControl(authenticationMethod);
                    _authenticationControl = (IAuthenticationControl)control;
                    _authenticationControl.ValidationStateChanged += OnAuthenticationControlValidationStateChanged;
                    control.Dock = DockStyle.Fill;
                    authenticationInfoPanel.Controls.Add(control);



                    //get settings for authenticationMethod
                    if (!_initialSettingsShown && _options != null) // dirty hack to show initial setting in the first authentication control
                    {
                        _initialSettingsShown = true;
                        // Saved settings are looked up by the protocol's key from ProtocolFactory,
                        // not by the method key.
                        ProtocolSettings settings = _options.DownloaderSettings.GetProtocolSettings(CloudPluginInterface.ProtocolFactory.GetProtocolKey(protocol));
                        if (settings != null) // if it contains the authentication method control should be filled
                            _authenticationControl.Fill(settings);
                    }

                    //refresh validState
                    FireValidChanged();
                }
            }
        }

        

        #region Events handlers

        /// <summary>
        /// Passes a validity change from the hosted control up to this control's listeners.
        /// </summary>
        private void OnAuthenticationControlValidationStateChanged(object sender, EventArgs e)
        {
            FireValidChanged();
        }


        /// <summary>
        /// Runs after the new button is On, so UpdateHelpUi reads the new key; an exception from
        /// the help update is handed to SafeUIHandler and does not stop the control swap.
        /// </summary>
        private void OnAuthenticationMethodChanged(string authenticationMethod)
        {
            ExceptionHelper.SafeUIHandler(() => UpdateHelpUi());
        }

        #endregion

        private void UpdateHelpUi()
        {
            // Help is empty when no button is checked or when no entry exists for the key.
            DownloaderHelp help = AuthenticationMethodKey != null ? _helpManager.GetHelpByAuthenticationMethod(AuthenticationMethodKey) : null;
            string text = String.Empty;
            if (help != null)
            {
                text = help.Text;
                if (!String.IsNullOrEmpty(help.ImageResourceName))
                {
                    // The image is written to a temp file and added as an HTML img tag; the tag is
                    // appended only once the save has returned a file name.
                    ExceptionHelper.SafeLoggedFileHandler(() =>
                    {
                        string tempImageFileName = HtmlResourceHelper.SaveResourceFileToTempFolder(help.ImageResourceName);
                        text += String.Format("<br/><br/><img src=\"{0}\"/>", tempImageFileName);
                    });
                }
            }
            tbHelp.Text = text;
        }

        private void InitializeHelp()
        {
            // Both consent-screen entries share this text and the same image, and both
            // refresh-token entries share the other text with no image.
            string googleConsentScreenText = ReplaceOnlineManualLinkHref(Terms.CloudAuthenticationGoogleConsentScreen);
            string googleRefreshTokenText = ReplaceOnlineManualLinkHref(Terms.CloudAuthenticationGoogleRefreshToken);

            ExceptionHelper.SafeUIHandler(() =>
            {
                // These keys must match the Key of the plugins' AuthenticationMethodInfo objects
                // exactly, because that is the key the lookup uses.
                _helpManager.AddAuthenticationMethodHelp(
                    "Google Drive consent screen",
                    new DownloaderHelp("cloud_authorization_google_consent_screen.png", googleConsentScreenText, string.Empty));
                _helpManager.AddAuthenticationMethodHelp(
                    "Google Drive refresh token",
                    new DownloaderHelp(string.Empty, googleRefreshTokenText, string.Empty));
                _helpManager.AddAuthenticationMethodHelp(
                    "Google Plus consent screen",
                    new DownloaderHelp("cloud_authorization_google_consent_screen.png", googleConsentScreenText, string.Empty));
                _helpManager.AddAuthenticationMethodHelp(
                    "Google Plus refresh token",
                    new DownloaderHelp(string.Empty, googleRefreshTokenText, string.Empty));

                _helpManager.AddAuthenticationMethodHelp(
                    "Cookies",
                    new DownloaderHelp(
                        "cloud_authorization_icloud_cookies.png",
                        ReplaceOnlineManualLinkHref(Terms.CloudAuthenticationICloudCookies),
                        string.Empty));
                _helpManager.AddAuthenticationMethodHelp(
                    "Login/Password",
                    new DownloaderHelp(
                        string.Empty,
                        ReplaceOnlineManualLinkHref(Terms.CloudAuthenticationICloudLoginPassword),
                        string.Empty));
            });
        }



        #region IAuthenticationControl Members

        public override bool IsValid
        {
            get 
            {
                if (_authenticationControl == null)
                    return false;
                return _authenticationControl.IsValid;
            }
        }


        public override bool Authenticate()
        {
            if (_authenticationControl == null)
                return false;
            return _authenticationControl.Authenticate();
        }

        public override void CancelAuthentication()
        {
            if (_authenticationControl == null)
                return;
            _authenticationControl.CancelAuthentication();
        }


        /// <summary>
        /// Writes the checked key into the settings first, then lets the hosted control add its own
        /// values.
        /// </summary>
        public override void UpdateSettings(ProtocolSettings settings)
        {
            settings.AuthenticationMethodKey = this.AuthenticationMethodKey;
            _authenticationControl.UpdateSettings(settings);
        }

        /// <summary>
        /// Returns the Name of the first checked button, which holds the method key, or null when
        /// none is checked.
        /// </summary>
        public override string AuthenticationMethodKey
        {
            get
            {
                RadRadioButton checkedRadioButton =
                        authenticationMethodLayout.Controls.OfType<RadRadioButton>().FirstOrDefault(
                            radioButton => radioButton.IsChecked);
                return checkedRadioButton?.Name;
            }
        }


        /// <summary>
        /// Gives every protocol of the plugin that supports the checked method, which can be more
        /// than one when protocols share a method.
        /// </summary>
        public override IEnumerable<Protocol> SelectedProtocols
        {
            get { return _selectedCloudPlugin.Protocols.Where(protocol => protocol.HasMethod(this.AuthenticationMethodKey)); }
        }

        #endregion


        #region Dispose

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary>
        /// Обязательный метод для поддержки конструктора - не изменяйте
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AuthenticationOptionsWithHelpControl));
            this.tbHelp = new Telerik.WinControls.UI.RadRichTextEditor();
            this.authenticationMethodLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.lbAuthenticationMethod = new Telerik.WinControls.UI.RadLabel();
            this.lbAuthenticationInfo = new Telerik.WinControls.UI.RadLabel();
            this.authenticationInfoPanel = new Telerik.WinControls.UI.RadPanel();
            ((System.ComponentModel.ISupportInitialize)(this.tbHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbAuthenticationMethod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbAuthenticationInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.authenticationInfoPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // tbHelp
            // 
            resources.ApplyResources(this.tbHelp, "tbHelp");
            this.tbHelp.BorderColor = System.Drawing.Color.Transparent;
            this.tbHelp.CaretColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tbHelp.CaretWidth = float.NaN;
            this.tbHelp.HyperlinkNavigationMode = Telerik.WinForms.Documents.UI.HyperlinkNavigationMode.Click;
            this.tbHelp.IsContextMenuEnabled = false;
            this.tbHelp.IsReadOnly = true;
            this.tbHelp.IsSelectionMiniToolBarEnabled = false;
            this.tbHelp.LayoutMode = new Telerik.WinForms.Documents.Model.DocumentLayoutMode?(Telerik.WinForms.Documents.Model.DocumentLayoutMode.Flow);
            this.tbHelp.Name = "tbHelp";
            this.tbHelp.SelectionFill = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(78)))), ((int)(((byte)(158)))), ((int)(((byte)(255)))));
            this.tbHelp.TabStop = false;
            ((Telerik.WinForms.RichTextEditor.RadRichTextBox)(this.tbHelp.GetChildAt(0))).BorderColor = System.Drawing.Color.Transparent;
            ((Telerik.WinForms.RichTextEditor.RadRichTextBox)(this.tbHelp.GetChildAt(0))).SelectionFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(78)))), ((int)(((byte)(158)))), ((int)(((byte)(255)))));
            ((Telerik.WinForms.RichTextEditor.RadRichTextBox)(this.tbHelp.GetChildAt(0))).IsReadOnly = true;
            ((Telerik.WinForms.RichTextEditor.RadRichTextBox)(this.tbHelp.GetChildAt(0))).IsContextMenuEnabled = false;
            ((Telerik.WinForms.RichTextEditor.RadRichTextBox)(this.tbHelp.GetChildAt(0))).IsSelectionMiniToolBarEnabled = false;
            ((Telerik.WinForms.RichTextEditor.RadRichTextBox)(this.tbHelp.GetChildAt(0))).HorizontalScrollBarVisibility = Telerik.WinControls.RichTextEditor.UI.ScrollBarVisibility.Hidden;
            ((Telerik.WinForms.RichTextEditor.RadRichTextBox)(this.tbHelp.GetChildAt(0))).HyperlinkNavigationMode = Telerik.WinForms.Documents.UI.HyperlinkNavigationMode.Click;
            ((Telerik.WinForms.RichTextEditor.RadRichTextBox)(this.tbHelp.GetChildAt(0))).LayoutMode = new Telerik.WinForms.Documents.Model.DocumentLayoutMode?(Telerik.WinForms.Documents.Model.DocumentLayoutMode.Flow);
            ((Telerik.WinControls.VisualElement)((Telerik.WinForms.RichTextEditor.RadRichTextBox)(this.tbHelp.GetChildAt(0)))).BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            ((Telerik.WinControls.RadElement)((Telerik.WinForms.RichTextEditor.RadRichTextBox)(this.tbHelp.GetChildAt(0)))).Padding = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Padding")));
            // 
            // authenticationMethodLayout
            // 
            resources.ApplyResources(this.authenticationMethodLayout, "authenticationMethodLayout");
            this.authenticationMethodLayout.Name = "authenticationMethodLayout";
            // 
            // lbAuthenticationMethod
            // 
            resources.ApplyResources(this.lbAuthenticationMethod, "lbAuthenticationMethod");
            this.lbAuthenticationMethod.Name = "lbAuthenticationMethod";
            // 
            // lbAuthenticationInfo
            // 
            resources.ApplyResources(this.lbAuthenticationInfo, "lbAuthenticationInfo");
            this.lbAuthenticationInfo.Name = "lbAuthenticationInfo";
            // 
            // authenticationInfoPanel
            // 
            resources.ApplyResources(this.authenticationInfoPanel, "authenticationInfoPanel");
            this.authenticationInfoPanel.Name = "authenticationInfoPanel";
            ((Telerik.WinControls.RadElement)(this.authenticationInfoPanel.GetChildAt(0).GetChildAt(1) as Telerik.WinControls.Primitives.BorderPrimitive)).Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            // 
            // AuthenticationOptionsWithHelpControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.authenticationInfoPanel);
            this.Controls.Add(this.lbAuthenticationInfo);
            this.Controls.Add(this.lbAuthenticationMethod);
            this.Controls.Add(this.authenticationMethodLayout);
            this.Controls.Add(this.tbHelp);
            this.Name = "AuthenticationOptionsWithHelpControl";
            ((System.ComponentModel.ISupportInitialize)(this.tbHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbAuthenticationMethod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbAuthenticationInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.authenticationInfoPanel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


        #endregion

        /// <summary>
        /// Designer-created children: tbHelp shows read-only help, authenticationMethodLayout holds
        /// the generated radio buttons, and authenticationInfoPanel hosts the method control.
        /// </summary>
        private RadRichTextEditor tbHelp;
        private FlowLayoutPanel authenticationMethodLayout;
        private RadLabel lbAuthenticationMethod;
        private RadLabel lbAuthenticationInfo;
        private RadPanel authenticationInfoPanel;
    }
}
