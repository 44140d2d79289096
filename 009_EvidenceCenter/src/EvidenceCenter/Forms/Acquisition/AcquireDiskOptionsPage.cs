/*
 * A wizard page for choosing disk imaging options. It loads an embedded options control from the
 * shared AcquisitionOptions each time the page is activated. It keeps the Next button in step with
 * the control's validity and writes the chosen options back when the page is left or Next is
 * pressed. On Next it targets the progress page, checks the output file before continuing, and
 * saves the wizard options.
 */
using System.ComponentModel;
using EvidenceCenter.Acquisition;
using EvidenceCenter.Acquisition.DiskImager;
using EvidenceCenter.Helpers;
using Wizard;

namespace EvidenceCenter.Forms.Acquisition
{
    internal class AcquireDiskOptionsPage : AcquisitionPageBase
    {
        IContainer components;
        Telerik.WinControls.UI.RadPanel pnlMain;
        DiskImageOptionsControl diskImageOptionsControl;

        public AcquireDiskOptionsPage()
        {
            InitializeComponent();
            Name = "AcquireDiskOptionsPageName";
            SetActive += OnPageActivated;
            // Validity changes raised while the user edits are forwarded straight to the Next
            // button, so the button follows the control without polling.
            diskImageOptionsControl.ValidationStateChanged += OnOptionsControlValidChanged;
        }

        void OnOptionsControlValidChanged(object sender, ValidationStateChangedArgs e)
        {
            ExceptionHelper.SafeUIHandler(() =>
            {
                SetWizardButtons(WizardButtons.Next, true, e.IsValid);
            });
        }

        void OnPageActivated(object sender, CancelEventArgs e)
        {
            ExceptionHelper.SafeUIHandler(() =>
            {
                // The control is reloaded on every activation, so returning to this page shows
                // whatever DiskOptions currently holds.
                diskImageOptionsControl.InitializeControl(AcquisitionOptions.DiskOptions);
                UpdateUI();
            });
        }


        void UpdateUI()
        {
            EnableOkButton();
            Banner.Subtitle = EvidenceCenter.Properties.Terms.SelectDriveDataWillBeAcquiredFrom;
            Banner.Title = EvidenceCenter.Properties.Terms.WhatDriveWouldYouLikeToAcquire;
        }

        protected override void EnableOkButton()
        {
            base.EnableOkButton();

            // Next follows the control's validity, Finish is turned off, and Back depends on
            // whether a previous page exists.
            SetWizardButtons(WizardButtons.Next, true, diskImageOptionsControl.IsValid);
            SetWizardButtons(WizardButtons.Finish, false, false);
            bool backBtnEnabled = (PreviousPage != null);
            SetWizardButtons(WizardButtons.Back, backBtnEnabled, backBtnEnabled);
        }

        public override void OnDeactivate()
        {
            // Saving here as well as in OnWizardNext keeps edits when the user leaves by Back.
            AcquisitionOptions.DiskOptions = diskImageOptionsControl.Options;
        }

        public override void OnWizardNext(WizardPageEventArgs e)
        {
            base.OnWizardNext(e);
              e.NewPage = "AcquireProgressPageName";
            var wizardOptions = AcquisitionOptions;
            var diskOptions = diskImageOptionsControl.Options;
            wizardOptions.DiskOptions = diskOptions;
            string outputPath = DiskImagerHelper.GetOutputFileName(diskOptions);
            // A false result from the helper sets Cancel, which stops the move to the progress
            // page.
            e.Cancel = !AcquisitionWizard.AskOwerwriteOutputAndEnsureFolderExistsSafe(outputPath, true, Properties.Terms.DiskImageAlreadyExists, Properties.Terms.AreYouSureOwerwriteDiskImageX);
            AcquisitionWizard.ProcessOnWizardNextForOptionsPage(e);
            
            // Options are saved even when Cancel was set above.
            AcquisitionWizard.SaveWizardOptions();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            pnlMain = new Telerik.WinControls.UI.RadPanel();
            diskImageOptionsControl = new DiskImageOptionsControl();
            ((ISupportInitialize)pnlMain).BeginInit();
            pnlMain.SuspendLayout();
            SuspendLayout();
            // 
            // pnlMain
            // 
            pnlMain.Controls.Add(diskImageOptionsControl);
            pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlMain.Location = new System.Drawing.Point(0, 71);
            pnlMain.Name = "pnlMain";
            pnlMain.Size = new System.Drawing.Size(651, 493);
            pnlMain.TabIndex = 1;
            ((Telerik.WinControls.Primitives.BorderPrimitive)pnlMain.GetChildAt(0).GetChildAt(1)).Visibility = Telerik.WinControls.ElementVisibility.Hidden;
            // 
            // diskImageOptionsControl
            // 
            diskImageOptionsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            diskImageOptionsControl.Location = new System.Drawing.Point(0, 0);
            diskImageOptionsControl.MinimumSize = new System.Drawing.Size(581, 378);
            diskImageOptionsControl.Name = "diskImageOptionsControl";
            diskImageOptionsControl.Size = new System.Drawing.Size(651, 493);
            diskImageOptionsControl.TabIndex = 0;
            // 
            // AcquireDiskOptionsPage
            // 
            Controls.Add(pnlMain);
            Name = "AcquireDiskOptionsPage";
            Size = new System.Drawing.Size(651, 564);
            Controls.SetChildIndex(pnlMain, 0);
            ((ISupportInitialize)pnlMain).EndInit();
            pnlMain.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
