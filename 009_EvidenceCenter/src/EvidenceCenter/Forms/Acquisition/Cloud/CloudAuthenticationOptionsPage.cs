/*
 * Runs the cloud sign-in step of the acquisition wizard: each time the page is shown it builds a
 * fresh authentication control from AcquisitionOptions.CloudOptions, and Next is enabled only
 * while that control reports itself valid. On Next the chosen method key is stored and either
 * Authenticate runs at once, or the wizard moves to the shared WaitingPage, whose activation
 * starts Authenticate on a worker thread and sends the result back to the UI thread. Leaving the
 * page writes the method key and each selected protocol's settings into DownloaderSettings. That
 * shared DownloaderSettings object is what the capabilities page reads next.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using BradaLin.Gui;
using EvidenceCenter.Acquisition.CloudImager;
using EvidenceCenter.Acquisition.CloudImager.CloudPluginInterface;
using EvidenceCenter.Helpers;
using EvidenceCenter.Properties;
using System.Collections.Generic;
using Wizard;

namespace EvidenceCenter.Forms.Acquisition.Cloud
{
    /// <summary>
    /// Page for setting Cloud exaction options.
    /// </summary>
    internal class CloudAuthenticationOptionsPage : AcquisitionPageBase
    {
        /// <summary>
        /// Replaced on every activation. It is null until the first one, which IsValid checks, but
        /// most other members dereference it directly, so they rely on the page having been shown.
        /// </summary>
        private CloudAuthenticationControl authenticationControl;

        /// <summary>
        /// Initializes a new instance of the <see cref="CloudAuthenticationOptionsPage"/> class.
        /// </summary>
        public CloudAuthenticationOptionsPage()
        {
            InitializeComponent();
            Name = "CloudAuthenticationOptionsPage";
            // The control is rebuilt on each activation, so it always reflects the current cloud
            // options rather than the ones present when the page was created.
            SetActive += OnPageActivated;
        }

        /// <summary>
        /// Handles the Activated event of the page.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.
        /// </param>
        private void OnPageActivated(object sender, CancelEventArgs e)
        {
            ExceptionHelper.SafeUIHandler(
                () =>
                {
                    // The control must exist before UpdateUI, because EnableOkButton reads IsValid
                    // from it.
                    this.InitializeControl(AcquisitionOptions.CloudOptions);
                    this.UpdateUI();
                });
        }

        private void InitializeControl(CloudImagerOptions options)
        {
            // The handler is attached before Fill, so any validation change that Fill raises also
            // refreshes the wizard buttons.
            authenticationControl = CloudAuthenticationControl.CreateCloudAuthenticationControl(options);
            authenticationControl.ValidationStateChanged += OnAuthenticationControlValidStateChanged;
            authenticationControl.Fill(options);

            authenticationControl.Dock = DockStyle.Fill;
            // Clearing first keeps only the newest control in the panel; without it each
            // activation would stack another docked control.
            pnlMainContainer.Controls.Clear();
            pnlMainContainer.Controls.Add(authenticationControl);
        }

        private void OnAuthenticationControlValidStateChanged(object sender, System.EventArgs e)
        {
            ExceptionHelper.SafeLoggedHandler(
                () =>
                {
                    // Re-evaluates the Next button each time the control's validity flips.
                    EnableOkButton();
                });
        }

        public override void OnDeactivate()
        {
            // first store general cloud downloader options
            var acquisitionWizardOptions = AcquisitionOptions;
            // Runs on every departure from the page, backward as well as forward, so the entered
            // values survive navigation.
            DownloaderSettings downloaderSettings = acquisitionWizardOptions.CloudOptions.DownloaderSettings;
            downloaderSettings.AuthenticationMethodKey = authenticationControl.AuthenticationMethodKey;

            // then store protocols related settings
            SelectedProtocols.ForEach(
                selectedProtocol =>
                {
                    // Settings stored earlier for this protocol replace its own Settings object;
                    // the control then writes its current values into that object, and the result
                    // is stored back under the protocol key. When nothing is stored, the
                    // protocol's existing Settings are updated and stored instead.
                    ProtocolSettings protocolSettings = downloaderSettings.GetProtocolSettings(selectedProtocol);
                    if (protocolSettings != null)
                        selectedProtocol.Settings = protocolSettings;

                    authenticationControl.UpdateSettings(selectedProtocol.Settings);
                    downloaderSettings.SetProtocolSettings(ProtocolFactory.GetProtocolKey(selectedProtocol), selectedProtocol.Settings);
                });

        }

        private bool IsValid => authenticationControl != null && authenticationControl.IsValid;

        private void UpdateUI()
        {
            EnableOkButton();

            Banner.Subtitle = Terms.SelectCloudAuthorizationParameters;
            Banner.Title = Terms.WhatCloudCloudAuthorizationtypeWouldYouLikeToUse;
        }

        protected override void EnableOkButton()
        {
            base.EnableOkButton();

            // Next is always shown but enabled only when valid; Finish is hidden; Previous is
            // shown and enabled only when a previous page exists.
            SetWizardButtons(WizardButtons.Next, true, IsValid);
            SetWizardButtons(WizardButtons.Finish, false, false);
            bool previousPageEnabled = PreviousPage != null;
            SetWizardButtons(WizardButtons.Previous, previousPageEnabled, previousPageEnabled);
        }

        public override void OnWizardNext(WizardPageEventArgs e)
        {
            // With no connection the move is cancelled and nothing else is done.
            if (!InternetHelper.CheckForInternetConnection())
            {
                using (var checkNetworkDialog = new NotificationForm(Terms.NetworkIsNotAvailable, Terms.CheckNetworkConnectionMessage, false))
                {
                    checkNetworkDialog.ShowDialog(Wizard.GetForm());
                }

                e.Cancel = true;
                return;
            }

            var cloudOptions = AcquisitionOptions.CloudOptions;

            //wizard options update on wizard Next !
            cloudOptions.DownloaderSettings.AuthenticationMethodKey = authenticationControl.AuthenticationMethodKey;

            // On the consent screen path no authentication happens here; Authenticate runs later
            // in WaitingPageWorker, once the waiting page is activated.
            if (authenticationControl.IsConsentScreenAuthorization())
            {                
                // First throws if the wizard holds no WaitingPage, so one must be registered among
                // its pages.
                WaitingPage waitingPage = Wizard.Pages.OfType<WaitingPage>().First();
                waitingPage.WaitingImage = Resources.google_drive;
                waitingPage.SetTitles(Terms.Authenticating, Terms.WaitingForAuthorizationUsingConsentScreen, Terms.Authenticating);
                // The handler is removed again in ProccessAuthenticationResult, or by Back or Cancel
                // on the waiting page, which also stop the sign-in; each handler is dropped before it
                // is added, so the next attempt never starts the sign-in twice.
                waitingPage.PageActivated -= WaitingPageWorker;
                waitingPage.PageActivated += WaitingPageWorker;
                waitingPage.ClickedBack -= StopAuthentication;
                waitingPage.ClickedBack += StopAuthentication;
                waitingPage.ClickedCancel -= StopAuthentication;
                waitingPage.ClickedCancel += StopAuthentication;
                // Navigates by page name, so the waiting page must be named exactly this.
                e.NewPage = "WaitingPage";
            }
            else
            {
                // Direct methods authenticate synchronously on the UI thread; on failure a dialog
                // is shown and the move is cancelled.
                if (!authenticationControl.Authenticate())
                {
                    using (var authenticationFailedDialog = new NotificationForm(Terms.AuthenticationFailed, Terms.ReauthenticationMessage, false))
                    {
                        authenticationFailedDialog.ShowDialog(Wizard.GetForm());
                    }

                    e.Cancel = true;
                }

                e.NewPage = nameof(CloudCapabilitiesOptionsPage);
            }

            // Called last on both paths, so the base class sees the NewPage and Cancel values set
            // above.
            base.OnWizardNext(e);
        }

        private void WaitingPageWorker(WaitingPage waitingPage)
        {
            // Only the first selected protocol is captured, here on the UI thread before queuing;
            // First throws if none is selected, and only this protocol's settings are stored on
            // success.
            var selectedProtocol = SelectedProtocols.First();
            TaskManager.QueueUserWorkItem(
                o =>
                {
                    // Runs on the worker thread, so a long wait on the consent screen does not
                    // block the UI.
                    var authenticated = authenticationControl.Authenticate();
                    // return results to UI thread
                    Invoke(new MethodInvoker(
                        () =>
                        {
                            ProccessAuthenticationResult(authenticated, waitingPage, selectedProtocol);
                        }));
                },
                "Consent screen authorization");
        }

        /// <summary>
        /// Back or Cancel on the waiting page stops the consent screen sign-in.
        /// </summary>
        private void StopAuthentication(WaitingPage waitingPage)
        {
            // Unsubscribing means a later activation of the waiting page does not start a new
            // sign-in.
            waitingPage.PageActivated -= WaitingPageWorker;
            authenticationControl.CancelAuthentication();
        }

        private void ProccessAuthenticationResult(bool result, WaitingPage waitingPage, Protocol selectedProtocol)
        {
            // Detached before anything else, so later activations of the waiting page do not start
            // another sign-in.
            waitingPage.PageActivated -= WaitingPageWorker;
            waitingPage.Activate();

            if (result)
            {
                // On success the protocol's settings are updated and stored under its key, as
                // OnDeactivate does, but for this one protocol.
                authenticationControl.UpdateSettings(selectedProtocol.Settings);

                AcquisitionOptions.CloudOptions.DownloaderSettings.SetProtocolSettings(
                    ProtocolFactory.GetProtocolKey(selectedProtocol),
                    selectedProtocol.Settings);

                waitingPage.Next(nameof(CloudCapabilitiesOptionsPage));
            }
            else
            {
                // On failure the wizard stays on the waiting page, which shows the error.
                waitingPage.SetError(Terms.GoogleConsentScreenAuthenticationFailedMessage);
            }
        }

        /// <summary>
        /// Reads from the current control, so it is only usable after an activation has created
        /// one.
        /// </summary>
        private IEnumerable<Protocol> SelectedProtocols => authenticationControl.SelectedProtocols;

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
            this.pnlMainContainer = new Telerik.WinControls.UI.RadPanel();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMainContainer)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMainContainer
            // 
            this.pnlMainContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMainContainer.Location = new System.Drawing.Point(0, 71);
            this.pnlMainContainer.Name = "pnlMainContainer";
            this.pnlMainContainer.Size = new System.Drawing.Size(599, 451);
            this.pnlMainContainer.TabIndex = 1;
            ((Telerik.WinControls.Primitives.BorderPrimitive)(this.pnlMainContainer.GetChildAt(0).GetChildAt(1))).Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            // 
            // CloudAuthenticationOptionsPage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMainContainer);
            this.Name = "CloudAuthenticationOptionsPage";
            this.Size = new System.Drawing.Size(599, 522);
            this.Controls.SetChildIndex(this.pnlMainContainer, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pnlMainContainer)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Telerik.WinControls.UI.RadPanel pnlMainContainer;
    }
}
