/*
 * Wizard page where the user sets the options for acquiring a mobile device. When the page becomes
 * active it reads the device type from the shared acquisition options, loads the options control,
 * and sets the banner and connection hint for that type. Leaving the page writes the control's
 * options back, marks the acquisition as Mobile and stops the device monitor. Next checks the
 * options, asks about overwriting the destination, and moves on to the progress page.
 */
using System.ComponentModel;
using EvidenceCenter.Acquisition.MobileImager;
using EvidenceCenter.Properties;
using Telerik.WinControls.UI;
using Wizard;
using EvidenceCenter.Helpers;

namespace EvidenceCenter.Forms.Acquisition.Mobile
{
	internal partial class AcquireMobileOptionsPage : AcquisitionPageBase
	{
		private DeviceType deviceType;

		private System.ComponentModel.IContainer components;
		private MobileImageOptionsControl mobileImageOptionsControl;
		private RadPanel pnlHintImage;
		private RadLabel lbConnectInstruction;
		private RadPanel radPanel1;

		public AcquireMobileOptionsPage()
		{
			InitializeComponent();
			Name = "AcquireMobileOptionsPageName";
		    // Loading is done on every activation, so returning to the page reloads the options
		    // that are stored at that time.
		    SetActive += OnPageActivated;
		}


		private void OnPageActivated(object sender, CancelEventArgs e)
		{
		    ExceptionHelper.SafeUIHandler(() =>
		    {
		        deviceType = AcquisitionOptions.MobileOptions.DeviceType;
                mobileImageOptionsControl.InitializeControl(AcquisitionOptions.MobileOptions);
		        UpdateUI();
		    });
		}

		public override void OnDeactivate()
		{
			AcquisitionOptions.MobileOptions = mobileImageOptionsControl.Options;
			AcquisitionOptions.AcquisitionType = AcquisitionType.Mobile;

			ExceptionHelper.SafeUIHandler(() => mobileImageOptionsControl.StopDeviceMonitor());
		}

		private void UpdateUI()
		{
			EnableOkButton();
			// Any type other than Android gets the Apple subtitle, but the connection hint below
			// is empty for types that are neither Apple nor Android.
			Banner.Subtitle = deviceType == DeviceType.AndroidDevice
				? Terms.SelectAndroidDeviceDataWillBeAcquiredFrom
				: Terms.SelectAppleDeviceDataWillBeAcquiredFrom;
			Banner.Title = Terms.WhatMobileDeiceWouldYouLikeToAcquire;

			if (deviceType == DeviceType.AppleDevice)
				lbConnectInstruction.Text = Terms.ConnectAppleDeviceInstuction;
			else if (deviceType == DeviceType.AndroidDevice)
				lbConnectInstruction.Text = Terms.ConnectAndroidDeviceInstuction;
			else
				lbConnectInstruction.Text = string.Empty;
		}

		protected override void EnableOkButton()
		{
			base.EnableOkButton();

			// Next is always available and Finish never is; Previous is enabled only when a
			// previous page exists.
			SetWizardButtons(WizardButtons.Next, true, true);
			SetWizardButtons(WizardButtons.Finish, false, false);
			var bPrevious = PreviousPage != null;
		    SetWizardButtons(WizardButtons.Previous, bPrevious, bPrevious);
		}

		public override void OnWizardNext(WizardPageEventArgs e)
		{
			base.OnWizardNext(e);
			// Invalid options cancel the move, so the wizard stays on this page.
			if (!mobileImageOptionsControl.IsValid)
			{
				e.Cancel = true;
				return;
			}
			e.NewPage = "AcquireProgressPageName";

			var mobileOptions = mobileImageOptionsControl.Options;
			AcquisitionOptions.MobileOptions = mobileOptions;
		    // A negative answer to the overwrite prompt cancels the move; e.Cancel is set before
		    // ProcessOnWizardNextForOptionsPage receives the event args.
		    e.Cancel = !AcquisitionWizard.AskOwerwriteOutputAndEnsureFolderExistsSafe(mobileOptions.DestinationPath, mobileOptions.DeviceType == DeviceType.AndroidDevice,
		        Terms.MobileBackupAlreadyExists,
		        Terms.AreYouSureOwerwriteMobileBackupX);
			AcquisitionWizard.ProcessOnWizardNextForOptionsPage(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
