/*
 * Lets the user pick, for one cloud plugin, an authentication method, the data to download and a
 * target folder, and turns those choices into CloudImagerOptions. InitializeControl must run after
 * construction: it chooses the plugin and fills the method radio buttons, and checking a button
 * rebuilds the capability boxes, the hint and the protocol's authentication control. Selection
 * state lives in the controls themselves: a radio button's Name is the method key and its Tag is
 * the plugin, while a checkbox's Tag is the capability key. SelectedProtocols,
 * SelectedCapabilities and Options read that state back each time they are called.
 */
using Fennetor.Base;
using Fennetor.IO;
using EvidenceCenter.Acquisition.CloudImager;
using EvidenceCenter.Acquisition.CloudImager.CloudPluginInterface;
using EvidenceCenter.Forms.Acquisition;
using EvidenceCenter.Helpers;
using Fennetor;

using BradaLin.Gui;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using Telerik.WinControls;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;

namespace EvidenceCenter.Forms.Downloader
{
    partial class CloudDownloaderOptionControl : UserControl
    {
        /// <summary>
        /// A plain delegate field, not an event, invoked without a null check, so a handler must be
        /// attached before InitializeControl runs or the folder text changes.
        /// </summary>
        public EventHandler<ValidationStateChangedArgs> ValidationStateChanged;
        public event EventHandler<AuthenticationMethodChangedArgs> AuthenticationMethodChanged;

        private DownloaderHelpManager _helpManager = new DownloaderHelpManager();
        /// <summary>
        /// When set, Item2 names the method to preselect and Item3 the only capability left
        /// checked; when null, the first method is preselected and every capability starts checked.
        /// </summary>
        private readonly Tuple<string, string, string> debugEnabledFeature;
        private CloudImagerOptions _options;
        private CloudPlugin _selectedCloudPlugin;
        /// <summary>
        /// InitializeControl picks from this with First, so it must hold at least one plugin.
        /// </summary>
        private IEnumerable<CloudPlugin> _cloudPlugins;

        public CloudDownloaderOptionControl(IList<CloudPlugin> cloudPlugins)
        {
            // The designer controls must exist before the handlers below are attached to them.
            InitializeComponent();

            InitializeHelp();

            _cloudPlugins = cloudPlugins;

            tbTargetFolder.TextChanged += OnTargetFolderTextChanged;

            lbHelpShowMore.Click += OnShowMoreLinkClick;
        }

        /// <summary>
        /// The link's Tag holds the URL stored by OnAuthenticationMethodChanged; a missing or empty
        /// Tag makes the click do nothing.
        /// </summary>
        private void OnShowMoreLinkClick(object sender, EventArgs e)
        {
            ExceptionHelper.SafeUIHandler(() =>
            {
                var url = lbHelpShowMore.Tag as string;    
                if (!string.IsNullOrEmpty(url))
                {
                    ProcessStartHelper.Start(url);
                }
            });
        }

        /// <summary>
        /// Keys must match AuthenticationMethodInfo.Key, because lookups use the checked radio
        /// button's Name; a method without an entry leaves the previous hint on screen.
        /// </summary>
        private void InitializeHelp()
        {
            _helpManager.AddAuthenticationMethodHelp("Google Drive consent screen", new DownloaderHelp(Properties.Resources.cloud_authorization_google_consent_screen, Properties.Terms.CloudAuthenticationGoogleConsentScreen));
            _helpManager.AddAuthenticationMethodHelp("Google Drive refresh token", new DownloaderHelp(Properties.Resources.cloud_authorization_google_refresh_token, Properties.Terms.CloudAuthenticationGoogleRefreshToken));

            _helpManager.AddAuthenticationMethodHelp("Google Plus consent screen", new DownloaderHelp(Properties.Resources.cloud_authorization_google_consent_screen, Properties.Terms.CloudAuthenticationGoogleConsentScreen));
            _helpManager.AddAuthenticationMethodHelp("Google Plus refresh token", new DownloaderHelp(Properties.Resources.cloud_authorization_google_refresh_token, Properties.Terms.CloudAuthenticationGoogleRefreshToken));

            _helpManager.AddAuthenticationMethodHelp("Cookies", new DownloaderHelp(Properties.Resources.cloud_authorization_icloud_cookies, Properties.Terms.CloudAuthenticationICloudCookies));
            _helpManager.AddAuthenticationMethodHelp("Login/Password", new DownloaderHelp("", Properties.Terms.CloudAuthenticationICloudLoginPassword));
        }

        /// <summary>
        /// Every edit to the folder text reports the recomputed IsValid.
        /// </summary>
        private void OnTargetFolderTextChanged(object sender, EventArgs e)
        {
            ExceptionHelper.SafeLoggedFileHandler(() =>
            {
                ValidationStateChanged(this, new ValidationStateChangedArgs(IsValid));
            });
        }

        private void PutControlIntoLayoutPanel(FlowLayoutPanel layout, RadControl ctrl)
        {
            layout.Controls.Add(ctrl);
        }

        private void ClearLayoutPanel(FlowLayoutPanel layout)
        {
            layout.Controls.Clear();
        }

        /// <summary>
        /// Collects the methods of all protocols into a HashSet, so a method offered by several
        /// protocols gets one button, as far as AuthenticationMethodInfo equality treats the
        /// entries as equal.
        /// </summary>
        private void InitializeUiBySelectedCloudPlugin(CloudPlugin selectedPlugin)
        {
            ClearLayoutPanel(authenticationMethodLayout);
            ClearLayoutPanel(capabilitiesLayout);

            var selectedCloudProvider = selectedPlugin;

            var uniqueAuthenticationMethods = new HashSet<AuthenticationMethodInfo>();
            foreach (var protocol in selectedCloudProvider.Protocols)
            {
                foreach (var authenticationMethod in protocol.AuthenticationMethods)
                {
                    uniqueAuthenticationMethods.Add(authenticationMethod);
                }
            }

            foreach (var item in uniqueAuthenticationMethods)
            {
                RadRadioButton button = new RadRadioButton()
                {
                    Name = item.Key,
                    Text = item.DisplayName
                };

                // The handler is attached before the ToggleState is set below, so preselecting a
                // button already builds its capabilities and authentication control.
                button.CheckStateChanged += OnAuthenticationRadioButtonCheckedChanged;

                button.Tag = selectedCloudProvider;
                PutControlIntoLayoutPanel(authenticationMethodLayout, button);

                if (debugEnabledFeature != null && item.Key == debugEnabledFeature.Item2)
                {
                    button.ToggleState = ToggleState.On;
                }
            }

            // Turning the first button on raises CheckStateChanged, which fills the rest of the
            // UI; with no methods the panels stay empty.
            if (debugEnabledFeature == null && 0 < authenticationMethodLayout.Controls.Count)
            {
                (authenticationMethodLayout.Controls[0] as RadRadioButton).ToggleState = ToggleState.On;
            }
        }


        /// <summary>
        /// Runs on every state change, including a button turning off, and acts only for the button
        /// that is currently On.
        /// </summary>
        private void OnAuthenticationRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            foreach (RadControl child in authenticationMethodLayout.Controls)
            {
                var button = child as RadRadioButton;
                if (button.ToggleState == ToggleState.On)
                {
                    var authenticationMethod = button.Name;
                    var cloudPlugin = button.Tag as CloudPlugin;

                    // Old capability boxes and the old authentication control are removed before
                    // rebuilding, so AuthenticationControl later finds exactly one child.
                    ClearLayoutPanel(capabilitiesLayout);
                    authenticationInfoPanel.Controls.Clear();


                    // Boxes are appended for every protocol that supports the method, one per
                    // capability, without merging keys shared between protocols.
                    foreach (var protocol in cloudPlugin.Protocols)
                    {
                        if (protocol.HasMethod(authenticationMethod))
                        {
                            foreach (var capability in protocol.Capabilities)
                            {
                                var capabilityCheckBox =
                                    new RadCheckBox()
                                    {
                                        Text = capability.DisplayName,                                        
                                        Tag = capability.Key,
                                        Checked = true
                                    };

                                PutControlIntoLayoutPanel(capabilitiesLayout, capabilityCheckBox);

                                if (debugEnabledFeature != null)
                                {
                                    capabilityCheckBox.Checked = (capability.Key == debugEnabledFeature.Item3);
                                }
                            }
                        }
                    }

                    // The first protocol supporting the method supplies both the hint lookup and
                    // the authentication control.
                    var selectedProtocol = cloudPlugin.Protocols.First((p) => p.HasMethod(authenticationMethod));

                    this.OnAuthenticationMethodChanged(this, selectedProtocol, authenticationMethod);

                    var authenticationControl = selectedProtocol.AuthenticationControl(authenticationMethod);
                    authenticationControl.Dock = DockStyle.Fill;
                    authenticationInfoPanel.Controls.Add(authenticationControl);
                }
            }
        }

        /// <summary>
        /// Updates the hint image, text and learn-more link from the help registered for the method
        /// key; an unregistered key leaves the current hint unchanged.
        /// </summary>
        private void OnAuthenticationMethodChanged(CloudDownloaderOptionControl cloudDownloaderOptionControl, Protocol protocol, string authenticationMethod)
        {
            ExceptionHelper.SafeUIHandler(() =>
            {
                var help = _helpManager.GetHelpByAuthenticationMethod(authenticationMethod);

                if (help != null)
                {
                    pnlHintImage.BackgroundImage = help.MainImage;
                    lbHintText.Text = help.Text;
                    lbHelpShowMore.Tag = help.LearnMoreUrl;
                }
            });

        }

        /// <summary>
        /// Runs lazily each time it is enumerated; a protocol is returned only if it supports the
        /// checked method and shares at least one key with the checked capabilities.
        /// </summary>
        public IEnumerable<Protocol> SelectedProtocols()
        {
            // No checked method yields an empty sequence.
            var selected = authenticationMethodLayout.Controls.OfType<RadRadioButton>().FirstOrDefault((rb) => rb.ToggleState == ToggleState.On);
            if (selected == null) yield break;

            var authenticationMethod = selected.Name;


            var cloudPlugin = selected.Tag as CloudPlugin;
            if (cloudPlugin == null) yield break;

            foreach (var protocol in cloudPlugin.Protocols)
            {
                // SelectedCapabilities is re-read for each protocol; e.g. capabilities {photos,
                // contacts} with only contacts checked yields the protocol, while nothing checked
                // yields no protocols.
                if (protocol.HasMethod(authenticationMethod) &&
                    protocol.Capabilities.Select((capability) => capability.Key).Intersect(this.SelectedCapabilities()).Any())
                {
                    yield return protocol;
                }
            }
        }

        /// <summary>
        /// Returns the capability keys of the checked boxes (kept in their Tag), which
        /// SelectedProtocols compares against capability keys.
        /// </summary>
        public IEnumerable<string> SelectedCapabilities()
        {
            return capabilitiesLayout.Controls.OfType<RadCheckBox>()
                                              .Where((cb) => cb.Checked)
                                              .Select((cb) => (string)cb.Tag);
        }

        /// <summary>
        /// The dialog opens at the nearest existing ancestor of the typed path; cancelling leaves
        /// the text unchanged, and accepting triggers validation through TextChanged.
        /// </summary>
        private void OnBrowseButtonClick(object sender, EventArgs e)
        {
            using (var dlg = new FolderBrowserDialogEx
            {
                Description = Properties.Terms.MobileImagerSelectImageFolderPlaceDlgTitle,
                ShowNewFolderButton = true,
                ShowEditBox = true,
                SelectedPath = this.GetFirstExistingParrentFolder(tbTargetFolder.Text),
                ShowFullPathInEditBox = true,
                RootFolder = Environment.SpecialFolder.MyComputer
            })
            {
                if (dlg.ShowDialog() != DialogResult.OK)
                    return;

                tbTargetFolder.Text = dlg.SelectedPath;
            }
        }

        /// <summary>
        /// Walks up one parent at a time until a folder exists or the path becomes empty; e.g. a
        /// path whose last two segments are missing returns the path two levels up.
        /// </summary>
        private string GetFirstExistingParrentFolder(string path)
        {
            while (!string.IsNullOrEmpty(path) && !Directory.Exists(path))
            {
                path = Path.GetDirectoryName(path);
            }

            return path;
        }
        


        /// <summary>
        /// Indexes the first child, so it fails until a method has been checked and its
        /// authentication control added.
        /// </summary>
        public Control AuthenticationControl
        {
            get { return this.authenticationInfoPanel.Controls[0]; }
        }

        /// <summary>
        /// Quotes around the typed path are removed before use.
        /// </summary>
        public string TargetFolder
        {
            get { return UnquoteHelper.Unquote(this.tbTargetFolder.Text); }
        }

        /// <summary>
        /// Each read builds new options from the current UI and overwrites _options; every selected
        /// protocol gets its own ProtocolSettings with the full checked-capability list, so two
        /// matching protocols give two entries with the same list.
        /// </summary>
        public CloudImagerOptions Options
        {
            get
            {
                var optionsControl = this;
                _options = new CloudImagerOptions()
                {
                    DownloaderSettings = new DownloaderSettings()
                    {
                        ProtocolSettings = optionsControl.SelectedProtocols().Select((protocol) =>
                        {
                            var protoSettings = new ProtocolSettings()
                            {
                                SelectedCapabilities = optionsControl.SelectedCapabilities().ToList(),
                                ProtocolKey = ProtocolFactory.GetProtocolKey(protocol)
                            };

                            (optionsControl.AuthenticationControl as IAuthenticationControl).UpdateSettings(protoSettings);

                            return protoSettings;
                        }).ToList(),
                    },
                    TargetFolder = optionsControl.TargetFolder,
                };

                return _options;                
            }
            private set
            {
                _options = value;
            }
        }

        /// <summary>
        /// Only requires non-blank text; it does not check that the folder exists.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return !string.IsNullOrWhiteSpace(this.tbTargetFolder.Text.Trim());
            }    
        }

        /// <summary>
        /// A null argument is replaced by default options, then the plugin is chosen by CloudName,
        /// or the first plugin when CloudName is empty; First throws when no plugin has that name.
        /// </summary>
        public void InitializeControl(CloudImagerOptions options)
        {
            this.Options = options;

            if (this._options == null)
            {
                _options = new CloudImagerOptions();
            }

            // Setting Text raises TextChanged, so ValidationStateChanged already fires here as
            // well as at the end.
            this.tbTargetFolder.Text = _options.TargetFolder;

            if (!string.IsNullOrEmpty(_options.DownloaderSettings.CloudName))
            {
                _selectedCloudPlugin = _cloudPlugins.First((plugin) => plugin.CloudName == _options.DownloaderSettings.CloudName);
            }
            else
            {
                _selectedCloudPlugin = _cloudPlugins.First();
            }

            InitializeUiBySelectedCloudPlugin(_selectedCloudPlugin);

            ValidationStateChanged(this, new ValidationStateChangedArgs(IsValid));
        }
    }
}
