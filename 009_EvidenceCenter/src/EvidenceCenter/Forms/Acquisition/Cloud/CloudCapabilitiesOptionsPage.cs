/*
 * Hosts the capabilities control as the wizard step after cloud authentication. Each activation
 * refills the control from AcquisitionOptions.CloudOptions, and Next is enabled while the control
 * is valid. Both leaving the page and pressing Next write the target folder and, for each protocol
 * matching the current authentication method, the chosen capability keys back into
 * DownloaderSettings. On Next the wizard then moves to the acquisition progress page, unless the
 * overwrite check on the target folder cancels the move.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using EvidenceCenter.Acquisition.CloudImager;
using EvidenceCenter.Acquisition.CloudImager.CloudPluginInterface;
using EvidenceCenter.Helpers;
using EvidenceCenter.Properties;
using Wizard;

namespace EvidenceCenter.Forms.Acquisition.Cloud
{
    /// <summary>
    /// Page for setting Cloud exaction options.
    /// </summary>
    internal class CloudCapabilitiesOptionsPage : AcquisitionPageBase
    {
        private CloudCapabilitiesOptionsControl capabilitiesControl;

        /// <summary>
        /// Initializes a new instance of the <see cref="CloudCapabilitiesOptionsPage"/> class.
        /// </summary>
        public CloudCapabilitiesOptionsPage()
        {
            InitializeComponent();
            Name = "CloudCapabilitiesOptionsPage";
            SetActive += OnPageActivated;
            // Subscribed once here because this page keeps a single control instance for its whole
            // life.
            capabilitiesControl.ValidationStateChanged += OnCapabilitiesValidChanged;
        }

        private void OnCapabilitiesValidChanged(object sender, EventArgs e)
        {
            ExceptionHelper.SafeLoggedHandler(
                () =>
                {
                    EnableOkButton();
                });
        }

        private void OnPageActivated(object sender, CancelEventArgs e)
        {
            ExceptionHelper.SafeUIHandler(
                () =>
                {
                    // The control is filled before UpdateUI, so EnableOkButton sees the newly
                    // loaded state.
                    this.InitializeControl(AcquisitionOptions.CloudOptions);
                    this.UpdateUI();
                });
        }

        private void InitializeControl(CloudImagerOptions options)
        {
            capabilitiesControl.Fill(options);
        }

        private void UpdateUI()
        {
            EnableOkButton();

            Banner.Subtitle = Terms.SelectCloudDataTypesToDownload;
            Banner.Title = Terms.WhatKindOfDataTypesWouldYouLikeToDownload;
        }

        private bool IsValid => capabilitiesControl.IsValid;

        protected override void EnableOkButton()
        {
            base.EnableOkButton();

            SetWizardButtons(WizardButtons.Next, true, IsValid);
            SetWizardButtons(WizardButtons.Finish, false, false);
            bool previousPageEnabled = PreviousPage != null;
            SetWizardButtons(WizardButtons.Previous, previousPageEnabled, previousPageEnabled);
        }

        public override void OnWizardNext(WizardPageEventArgs e)
        {
            // The base call comes first, so the NewPage and Cancel values set below overwrite
            // whatever it assigned.
            base.OnWizardNext(e);

            e.NewPage = "AcquireProgressPageName";

            // Saved before the folder check, so the target folder read next is the one just
            // entered.
            UpdateCloudOptions(AcquisitionOptions.CloudOptions);

            var targetFolder = AcquisitionOptions.CloudOptions.TargetFolder;

            // Cancel is replaced by the result of the overwrite and folder check, so any earlier
            // Cancel value is discarded.
            e.Cancel = !AcquisitionWizard.AskOwerwriteOutputAndEnsureFolderExistsSafe(targetFolder,
                false, Terms.CloudBackupAlreadyExists, Terms.AreYouSureOwerwriteCloudBackupX);

            // Receives the event arguments after the target page and Cancel have been decided.
            AcquisitionWizard.ProcessOnWizardNextForOptionsPage(e);
        }

        public override void OnDeactivate()
        {
            // Also saved when going back, so a later Fill shows the user's last choices.
            UpdateCloudOptions(AcquisitionOptions.CloudOptions);
        }


        private void UpdateCloudOptions(CloudImagerOptions cloudOptions)
        {
            cloudOptions.TargetFolder = capabilitiesControl.TargetFolder;

            var downloaderSettings = cloudOptions.DownloaderSettings;
            var cloudProtocolsSettings = cloudOptions.DownloaderSettings.GetCloudProtocolsSettings().ToList();
            var authenticationMethod = downloaderSettings.AuthenticationMethodKey;

            var protocolFactory = new ProtocolFactory();
            var selectedCapabilities = capabilitiesControl.SelectedCapabilities;
            var selectedProtocolsSettings = new List<ProtocolSettings>();
            cloudProtocolsSettings.ForEach(
                protocolSettings =>
                {
                    var protocol = protocolFactory.ProtocolFromName(protocolSettings.ProtocolKey);
                    // Protocols not supporting the current authentication method are left out of
                    // the rebuilt list. For those kept, the selection is narrowed to the
                    // protocol's own keys: selected [a, b, c] against capabilities [b, c, d] gives
                    // [b, c].
                    if (protocol.HasMethod(authenticationMethod))
                    {
                        protocolSettings.SelectedCapabilities =
                            selectedCapabilities.Intersect(protocol.Capabilities.Select(capability => capability.Key)).ToList();

                        selectedProtocolsSettings.Add(protocolSettings);
                    }
                });

            // The stored list is replaced, so only protocols matching the current method remain in
            // DownloaderSettings.
            downloaderSettings.ProtocolSettings = selectedProtocolsSettings;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            this.capabilitiesControl = new CloudCapabilitiesOptionsControl();
            this.SuspendLayout();
            // 
            // capabilitiesControl
            // 
            this.capabilitiesControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.capabilitiesControl.Location = new System.Drawing.Point(0, 71);
            this.capabilitiesControl.Name = "capabilitiesControl";
            this.capabilitiesControl.Size = new System.Drawing.Size(432, 313);
            this.capabilitiesControl.TabIndex = 1;
            // 
            // CloudCapabilitiesOptionsPage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.capabilitiesControl);
            this.Name = "CloudCapabilitiesOptionsPage";
            this.Size = new System.Drawing.Size(432, 384);
            this.Controls.SetChildIndex(this.capabilitiesControl, 0);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
    }
}
