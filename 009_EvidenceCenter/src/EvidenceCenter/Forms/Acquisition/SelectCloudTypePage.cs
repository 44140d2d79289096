/*
 * Wizard page where the user picks which cloud service to acquire from. Each of the three buttons
 * writes a cloud name into the shared DownloaderSettings.CloudName, sets _nextPageName to
 * CloudAuthenticationOptionsPage, and calls Next(). OnNext then hands that name to the wizard as
 * e.NewPage. CloudAuthenticationControl.CreateCloudAuthenticationControl switches on the stored
 * name to build the authentication control. UpdateUI sets the banner texts and wizard buttons on
 * Load and on each activation.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Fennetor.Exceptions;
using EvidenceCenter.Acquisition;
using EvidenceCenter.Acquisition.CloudImager;
using EvidenceCenter.Helpers;
using EvidenceCenter.Properties;
using Wizard;
using Control = System.Windows.Forms.Control;
namespace EvidenceCenter.Forms.Acquisition
{
    internal partial class SelectCloudTypePage : AcquisitionPageBase
    {
        private Control[] _controlsToCenter;
        /// <summary>
        /// Null until a button is clicked; all three buttons set the same page name.
        /// </summary>
        private string _nextPageName;

        public SelectCloudTypePage()
        {
            InitializeComponent();
            // Equal to the page name that SelectAcquisitionTypePage stores for its cloud button,
            // so the two strings must stay equal.
            Name = "SelectCloudTypePage";
            _controlsToCenter = new[]
                                    {
                                        pnlCenteredContainer, 
                                    };
            Load += OnLoad;
            Resize += OnResize;
            btGoogleDrive.Click += OnGoogleDriveClick;
            btGooglePlus.Click += OnGooglePlusClick;
            btiCloud.Click += OniCloudClick;
            WizardNext += OnNext;
            SetActive += OnPageActivated;
        }


        #region events

        private void OnPageActivated(object sender, CancelEventArgs e)
        {
            ExceptionHelper.SafeUIHandler(UpdateUI);
        }

        private void OniCloudClick(object sender, EventArgs e)
        {
            ExceptionHelper.SafeUIHandler(() =>
            {
                _nextPageName = "CloudAuthenticationOptionsPage";
                // These cloud names must match the cases in CreateCloudAuthenticationControl
                // exactly, because a name that matches no case makes that factory throw
                // NotImplementedException.
                CloudOptions.DownloaderSettings.CloudName = "iCloud";
                Next();
            }
           );
        }

        private void OnGoogleDriveClick(object sender, EventArgs e)
        {
            ExceptionHelper.SafeUIHandler(() =>
            {
                _nextPageName = "CloudAuthenticationOptionsPage";
                CloudOptions.DownloaderSettings.CloudName = "Google Drive";
                Next();
            }
           );
        }

        private void OnGooglePlusClick(object sender, EventArgs e)
        {
            ExceptionHelper.SafeUIHandler(() =>
            {
                _nextPageName = "CloudAuthenticationOptionsPage";
                CloudOptions.DownloaderSettings.CloudName = "Google Plus";
                Next();
            }
           );
        }
        /// <summary>
        /// Read through on each access, so writes go to whichever CloudOptions object
        /// AcquisitionOptions holds at that moment.
        /// </summary>
        private CloudImagerOptions CloudOptions { get { return AcquisitionOptions.CloudOptions; } }

        private void OnNext(object sender, WizardPageEventArgs e)
        {
            ExceptionHelper.SafeUIHandler(() => { e.NewPage = _nextPageName; }
                );
        }

        /// <summary>
        /// Only the Google Drive and Google Plus labels are aligned to their buttons here; lbiCloud
        /// keeps its designer position inside the centred panel.
        /// </summary>
        private void OnResize(object sender, EventArgs e)
        {
            ExceptionHelper.SafeLoggedHandler(() =>
            {
                UiHelper.CenterInParent(_controlsToCenter);
                UiHelper.CenteryHorizontally(lbGoogleDrive, btGoogleDrive);
                UiHelper.CenteryHorizontally(lbGooglePlus, btGooglePlus);
            }
                );
        }

        private void OnLoad(object sender, EventArgs e)
        {
            ExceptionHelper.SafeUIHandler(() => { UpdateUI(); });
        }

        #endregion

        #region Utility methods and members
        private void UpdateUI()
        {
            EnableOkButton();
            Banner.Subtitle = Terms.SelectCloudDataWillBeAcquiredFrom;
            Banner.Title = Terms.WhatCloudWouldYouLikeToAcquire;
        }

        /// <summary>
        /// Unlike SelectAcquisitionTypePage, this page passes true as the first flag for Next and
        /// true for both of Back's flags, while Finish gets false for both.
        /// </summary>
        protected override void EnableOkButton()
        {
            base.EnableOkButton();
            SetWizardButtons(WizardButtons.Next, true, false);
            SetWizardButtons(WizardButtons.Finish, false, false);
            SetWizardButtons(WizardButtons.Back, true, true);
        }
        #endregion
    }
}
