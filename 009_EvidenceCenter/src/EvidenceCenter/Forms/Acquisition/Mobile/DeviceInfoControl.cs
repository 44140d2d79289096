/*
 * Represents one connected mobile device as a clickable card. Fill chooses between a
 * missing-driver notice, an authorization prompt with Apple or Android wording, and the device
 * property list, and it also sets the name and device image. Clicking almost any part of the card
 * sets Selected, which shows the highlight border and raises SelectionChanged only on a real
 * change. The missing-driver label instead opens the driver installation manual.
 */
using System;
using System.Windows.Forms;

using EvidenceCenter.Acquisition;
using EvidenceCenter.Acquisition.MobileImager;
using EvidenceCenter.Forms.Controls.FlatListControl;
using EvidenceCenter.Properties;
using Telerik.WinControls.UI;
using EvidenceCenter.Helpers;

namespace EvidenceCenter.Forms.Acquisition.Mobile
{
	///**
	/// DeviceInfoControl implements devices control item (appears when connect device using cable).
	///*/
	internal partial class DeviceInfoControl : UserControl
	{
		///This flag stores control selected state.
		private bool _selected;

		///Mobile device model.
		private MobileDevice _mobileDevice;

		///This event is fired when device is selected.
		public EventHandler SelectionChanged;

		private System.ComponentModel.IContainer components;
		private RadPanel pnlMain;
		private RadPanel pnlImage;
		private RadLabel lbDeviceDisplayName;
		private RadPanel pnlNoDriver;
		private RadLabel lbNoDriver;
		private FlatPropertyList deviceProperties;
		private RadPanel pnAllowUsbDebugging;
		private RadLabel lbAllowUsbDebugging;
		private RadPanel pnlContent;

		#region Properties

		///Selection state. When setting, will fire <see cref="SelectionChanged"/> event if value is changed.
		public bool Selected
		{
			get { return _selected; }
			set
			{
				// The change is measured before assignment, so setting the same value again
				// redraws the border but raises no event.
				var selectedChanged = _selected != value;
				_selected = value;
				// "blue-border" element
				pnlMain.GetChildAt(0).GetChildAt(1).Visibility = _selected ? Telerik.WinControls.ElementVisibility.Visible : Telerik.WinControls.ElementVisibility.Hidden;
				if(selectedChanged && SelectionChanged != null)
				{
					SelectionChanged(this, new EventArgs());
				}
			}
		}

		///Returns the device bound to the control.
		public MobileDevice Device { get { return _mobileDevice; } }

		///Fills the control with device info.
		/// device - device for which information is retrieved to fill the control.
		/// deviceDispatcher - used to retrieve json data.
		public void Fill(MobileDevice device, MobileDeviceDispatcher deviceDispatcher)
		{
			_mobileDevice = device;

			// There are three display states: no driver shows only the driver notice, a driver
			// without authorization shows the prompt, and an authorized device shows properties
			// fetched from the dispatcher.
			if (device.HasDriver)
			{
				pnlNoDriver.Visible = false;
				if (device.Authorized)
				{
					deviceProperties.Visible = true;
					pnAllowUsbDebugging.Visible = false;
					deviceProperties.Properties = deviceDispatcher.GetMobileDeviceProperties(device);
				}
				else
				{
					pnAllowUsbDebugging.Visible = true;
					deviceProperties.Visible = false;
					lbAllowUsbDebugging.Text = device.Type == DeviceType.AppleDevice
						? Terms.AppleTrustThePcMessage
						: Terms.AndroidAllowUsbDebuggingMessage;
				}
			}
			else
			{
				pnlNoDriver.Visible = true;
				pnAllowUsbDebugging.Visible = deviceProperties.Visible = false;
				deviceProperties.Visible = false;
			}
			var text = device.DisplayName;
			lbDeviceDisplayName.Text = text;
			// Apple devices always get the Apple image; other devices get the rooted or plain
			// Android image depending on IsRooted.
			pnlImage.BackgroundImage = device.Type == DeviceType.AppleDevice ? Resources.apple_image : (device.IsRooted) ? Resources.rooted_android_image : Resources.android_image;
		}

		private void pnlMainBackColorChanged(object sender, EventArgs e)
		{
			// Keeps the property list background matching pnlMain whenever pnlMain's colour
			// changes.
			deviceProperties.BackColor = pnlMain.BackColor;
		}

		private void OnDeviceClick(object sender, EventArgs eventArgs)
		{
			Selected = true;
		}

		private void OnNoDriverClick(object sender, EventArgs e)
		{
			ExceptionHelper.SafeUIHandler(() =>
				{
					// Writes the driver installation manual HTML resource to a temporary file and
					// opens that file.
					ProcessStartHelper.Start(HtmlResourceHelper.SaveHtmlToTempFolder(Terms.AdbDriverInstallationManualHtmlResourceName, "AdbDriver"));
				});
		}
		#endregion Properties

		public DeviceInfoControl()
		{
			InitializeComponent();
			// Applies the initial false state to the border, which hides it; no event fires
			// because the value does not change.
			Selected = _selected;

			pnlMain.Click += OnDeviceClick;
			pnlContent.Click += OnDeviceClick;
			pnAllowUsbDebugging.Click += OnDeviceClick;
			lbAllowUsbDebugging.Click += OnDeviceClick;
			pnlImage.Click += OnDeviceClick;
			pnlNoDriver.Click += OnDeviceClick;
			lbDeviceDisplayName.Click += OnDeviceClick;
			deviceProperties.Click += OnDeviceClick;
		    // The missing-driver label is the only part not wired to selection, so clicking it
		    // opens the manual without selecting the card.
		    lbNoDriver.Click += OnNoDriverClick;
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
