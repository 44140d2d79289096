/*
 * Wizard page where the user picks the acquisition source: disk, mobile device or cloud. Each
 * source button records the chosen AcquisitionType in the shared AcquisitionOptions, stores the
 * name of the page to follow in _nextPageName, and calls Next(). OnNext, the WizardNext handler,
 * then passes that name to the wizard as e.NewPage. UpdateUI runs on Load and on every activation
 * to set the banner texts and wizard button states, and Resize keeps the block of buttons centred.
 */
using System;
using System.Windows.Forms;
using Fennetor.Base;
using Fennetor.Exceptions;
using EvidenceCenter.Acquisition;
using EvidenceCenter.Acquisition.CloudImager;
using EvidenceCenter.Helpers;
using EvidenceCenter.Properties;
using Wizard;
namespace EvidenceCenter.Forms.Acquisition
{
    internal partial class SelectAcquisitionTypePage : AcquisitionPageBase
    {
        /// <summary>
        /// Holds only the panel that contains all three buttons and their labels, so centring it
        /// moves the whole block.
        /// </summary>
        private Control[] _controlsToCenter;
        /// <summary>
        /// Stays null until a source button is clicked, so a WizardNext raised before any click
        /// sets e.NewPage to null.
        /// </summary>
        private string _nextPageName;

        public SelectAcquisitionTypePage()
        {
            InitializeComponent();

            _controlsToCenter = new Control[] {pnlCenteredContainer,};

            Load += OnLoad;
            Resize += OnResize;
            btDisk.Click += OnDiskClick;
            btMobile.Click += OnMobileClick;
            btCloud.Click += OnCloudClick;
            WizardNext += OnNext;
            SetActive += OnPageActivated;
        }


        #region Ui reactions

        private void OnPageActivated(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ExceptionHelper.SafeUIHandler(() => { UpdateUI(); });
        }


        private void OnCloudClick(object sender, EventArgs e)
        {
            ExceptionHelper.SafeUIHandler(() =>
                                              {
                                                  // SelectCloudTypePage sets this same string as its
                                                  // own Name, so the two must stay equal.
                                                  _nextPageName = "SelectCloudTypePage";
                                                  // Set before Next() so the chosen type is already in
                                                  // AcquisitionOptions when the following page runs.
                                                  AcquisitionOptions.AcquisitionType = AcquisitionType.Cloud;
                                                  Next();
                                              }
                );
        }

        private void OnMobileClick(object sender, EventArgs e)
        {
            ExceptionHelper.SafeUIHandler(() =>
                                              {
                                                  _nextPageName = "SelectMobileAcquisitionTypePage";
                                                  AcquisitionOptions.AcquisitionType = AcquisitionType.Mobile;
                                                  Next();
                                              }
                ); 
        }

        private void OnNext(object sender, WizardPageEventArgs e)
        {
            ExceptionHelper.SafeUIHandler(() => { e.NewPage = _nextPageName; }
                );
        }

        private void OnDiskClick(object sender, EventArgs e)
        {
            ExceptionHelper.SafeUIHandler(() =>
                                              {
                                                  _nextPageName = "AcquireDiskOptionsPageName";
                                                  AcquisitionOptions.AcquisitionType = AcquisitionType.Disk;
                                                  Next();
                                              }
                );
        }

        /// <summary>
        /// Runs on every size change. The container is centred first, and then each label is paired
        /// with its button through CenteryHorizontally.
        /// </summary>
        private void OnResize(object sender, EventArgs e)
        {
            ExceptionHelper.SafeLoggedHandler(() =>
                                                  {
                                                      UiHelper.CenterInParent(_controlsToCenter);
                                                      UiHelper.CenteryHorizontally(lbHdd, btDisk);
                                                      UiHelper.CenteryHorizontally(lbMobileDevice, btMobile);
                                                      UiHelper.CenteryHorizontally(lbCloudData, btCloud);
                                                  }
                );
        }

        private void OnLoad(object sender, EventArgs e)
        {
            ExceptionHelper.SafeUIHandler(() => { UpdateUI(); });
        }

        #endregion

        #region WizardPage Utility Members

        private void UpdateUI()
        {
            EnableOkButton();
            Banner.Subtitle = Terms.SelectDriveMobileDeviceOrCloudDataWillBeAcquiredFrom;
            Banner.Title = Terms.WhatSourcesWouldYouLikeToAcquire;
        }

        /// <summary>
        /// Runs base.EnableOkButton first, so these three calls are applied after it. They pass
        /// false for both flags on Next, Finish and Back, because moving on happens through the
        /// three source buttons, which call Next() themselves.
        /// </summary>
        protected override void EnableOkButton()
        {
            base.EnableOkButton();
            SetWizardButtons(WizardButtons.Next, false, false);
            SetWizardButtons(WizardButtons.Finish, false, false);
            SetWizardButtons(WizardButtons.Back, false, false);
        }

        #endregion
    }
}
