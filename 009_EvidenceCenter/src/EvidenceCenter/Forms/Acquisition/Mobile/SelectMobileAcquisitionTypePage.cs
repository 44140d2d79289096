/*
 * Wizard page where the user picks Android or Apple as the acquisition source. Each device button
 * makes sure AcquisitionOptions has mobile options, records the device type and moves on. OnNext
 * then routes the wizard to the mobile options page by its name. Load and SetActive both refresh
 * the banner and the wizard buttons, so the page looks the same every time it is entered.
 */
using System;
using System.Windows.Forms;
using EvidenceCenter.Acquisition.MobileImager;
using EvidenceCenter.Helpers;
using EvidenceCenter.Properties;
using Telerik.WinControls.UI;
using Wizard;
using Fennetor.Threading;

namespace EvidenceCenter.Forms.Acquisition.Mobile
{
    internal class SelectMobileAcquisitionTypePage : AcquisitionPageBase
    {
        private System.ComponentModel.IContainer components;
        private RadPanel pnlMain;
        private RadPanel pnlCenteredContainer;
        private RadLabel lbAndroidDevice;
        private RadLabel lbAppleDevice;
        private RadButton btAppleDevice;
        private RadButton btAndroidDevice;

        public SelectMobileAcquisitionTypePage()
        {
            InitializeComponent();
            Load += OnLoad;
            SetActive += OnSelectMobileAcquisitionTypePageSetActive;

            btAndroidDevice.Click += OnAndroidDeviceClick;
            btAppleDevice.Click += OnAppleDeviceClick;

            WizardNext += OnNext;
        }

        /// <summary>
        /// The target page is named by a string rather than taken from the page order.
        /// </summary>
        private void OnNext(object sender, WizardPageEventArgs e)
        {
            ExceptionHelper.SafeUIHandler(() =>
            {
                e.NewPage = "AcquireMobileOptionsPageName";
            });
        }

        /// <summary>
        /// Only DeviceType is overwritten here; other settings already in MobileOptions are kept.
        /// </summary>
        private void OnAppleDeviceClick(object sender, EventArgs e)
        {
            ExceptionHelper.SafeUIHandler(() =>
            {
                InitilizeMobileOptions();
 
                AcquisitionOptions.MobileOptions.DeviceType = DeviceType.AppleDevice;
                Next();
            });
        }

        private void OnAndroidDeviceClick(object sender, EventArgs e)
        {
            ExceptionHelper.SafeUIHandler(() =>
            {
                InitilizeMobileOptions();

                AcquisitionOptions.MobileOptions.DeviceType  = DeviceType.AndroidDevice;
                Next();
            });
        }

        /// <summary>
        /// Creates MobileOptions only when it is null. Coming back to this page and choosing again
        /// therefore keeps earlier settings and changes only the device type.
        /// </summary>
        private void InitilizeMobileOptions()
        {
            var acquisitionOptions = AcquisitionOptions;
            // ReSharper disable once ConvertIfStatementToNullCoalescingAssignment
            if (acquisitionOptions.MobileOptions == null)
            {
                acquisitionOptions.MobileOptions = new MobileImagerOptions();
            }
        }

        void OnSelectMobileAcquisitionTypePageSetActive(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ExceptionHelper.SafeUIHandler(UpdateUI);
        }

        private void OnLoad(object sender, EventArgs e)
        {
            ExceptionHelper.SafeUIHandler(UpdateUI);
        }

        /// <summary>
        /// The subtitle is cleared and the title is set on every activation, so text left by
        /// another page does not remain.
        /// </summary>
        void UpdateUI()
        {
            EnableOkButton();
            Banner.Subtitle = string.Empty;
            Banner.Title = Terms.SelectMobileTypeForAcquisition;
        }

        /// <summary>
        /// Called through UpdateUI on both load and activation. The base logic runs first, then
        /// Next, Finish and Back are set for this page.
        /// </summary>
        protected override void EnableOkButton()
        {
            base.EnableOkButton();
            SetWizardButtons(WizardButtons.Next, true, false);
            SetWizardButtons(WizardButtons.Finish, false, false);
            SetWizardButtons(WizardButtons.Back, true, true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectMobileAcquisitionTypePage));
            this.pnlMain = new RadPanel();
            this.pnlCenteredContainer = new RadPanel();
            this.lbAndroidDevice = new RadLabel();
            this.lbAppleDevice = new RadLabel();
            this.btAppleDevice = new RadButton();
            this.btAndroidDevice = new RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCenteredContainer)).BeginInit();
            this.pnlCenteredContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbAndroidDevice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbAppleDevice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btAppleDevice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btAndroidDevice)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlCenteredContainer);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Name = "pnlMain";
            ((Telerik.WinControls.Primitives.BorderPrimitive)(this.pnlMain.GetChildAt(0).GetChildAt(1))).Visibility = Telerik.WinControls.ElementVisibility.Hidden;
            // 
            // pnlCenteredContainer
            // 
            resources.ApplyResources(this.pnlCenteredContainer, "pnlCenteredContainer");
            this.pnlCenteredContainer.Controls.Add(this.lbAndroidDevice);
            this.pnlCenteredContainer.Controls.Add(this.lbAppleDevice);
            this.pnlCenteredContainer.Controls.Add(this.btAppleDevice);
            this.pnlCenteredContainer.Controls.Add(this.btAndroidDevice);
            this.pnlCenteredContainer.Name = "pnlCenteredContainer";
            ((Telerik.WinControls.Primitives.BorderPrimitive)(this.pnlCenteredContainer.GetChildAt(0).GetChildAt(1))).Visibility = Telerik.WinControls.ElementVisibility.Hidden;
            // 
            // lbAndroidDevice
            // 
            resources.ApplyResources(this.lbAndroidDevice, "lbAndroidDevice");
            this.lbAndroidDevice.Name = "lbAndroidDevice";
            // 
            // lbAppleDevice
            // 
            resources.ApplyResources(this.lbAppleDevice, "lbAppleDevice");
            this.lbAppleDevice.Name = "lbAppleDevice";
            // 
            // btAppleDevice
            // 
            this.btAppleDevice.Image = Resources.apple_image;
            resources.ApplyResources(this.btAppleDevice, "btAppleDevice");
            this.btAppleDevice.Name = "btAppleDevice";
            // 
            // btAndroidDevice
            // 
            this.btAndroidDevice.Image = Resources.android_image;
            resources.ApplyResources(this.btAndroidDevice, "btAndroidDevice");
            this.btAndroidDevice.Name = "btAndroidDevice";
            // 
            // SelectMobileAcquisitionTypePage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.Name = "SelectMobileAcquisitionTypePage";
            this.Controls.SetChildIndex(this.pnlMain, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlCenteredContainer)).EndInit();
            this.pnlCenteredContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lbAndroidDevice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbAppleDevice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btAppleDevice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btAndroidDevice)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
