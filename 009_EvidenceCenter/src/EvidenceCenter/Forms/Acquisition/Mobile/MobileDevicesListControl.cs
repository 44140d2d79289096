/*
 * Lists the connected mobile devices of one type, Android or Apple, as DeviceInfoControl cards and
 * keeps at most one selected. StartDeviceMonitor creates a MobileDeviceDispatcher once and
 * subscribes to it. Each change event re-queries devices of the chosen type, rebuilds every card
 * and preselects the first. Service-state events refresh a warning panel about usbmux or adb. UI
 * work goes through CallSynchronized because dispatcher callbacks may arrive off the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using EvidenceCenter.Acquisition;
using EvidenceCenter.Acquisition.MobileImager;
using EvidenceCenter.Base;
using EvidenceCenter.Helpers;
using EvidenceCenter.Properties;
using System.ComponentModel;

using EvidenceCenter.ApplicationClient;

namespace EvidenceCenter.Forms.Acquisition.Mobile
{
	/// <summary>
	/// MobileDevicesListControl implements custom control to list mobile devices.
	/// </summary>
	internal partial class MobileDevicesListControl : UserControl
	{
		#region Fields and properties

		/// <summary>
		/// One static host is shared by every instance; it drops progress and custom data and sends
		/// log output to the global log.
		/// </summary>
		private static readonly MobileDeviceListControlTaskHost taskHost = new MobileDeviceListControlTaskHost();

		private class MobileDeviceListControlTaskHost : ITaskHost
		{
			private readonly CancelableStub cancelableStub = new CancelableStub();
			public ICancelable Cancellable
			{
				get { return cancelableStub; }
			}

			public void OnProgress(string message, int progressPercents)
			{ }

			public void OnCustomDataReady(string key, object data)
			{ }

			public ITaskLogger TaskLogger
			{
				get { return Program.GlobalLog; }
			}
		}

		///Event that occurs when device list selection changes.
		public EventHandler SelectionChanged;

		private IContainer components;
		private PanelListControl lbDevices;
		private Telerik.WinControls.UI.RadLabel lbDeviceNotShown;
		private Telerik.WinControls.UI.RadPanel pnDeviceIsNotInList;
		private Telerik.WinControls.UI.RadPanel pnUsbmuxIsNotAvailable;
		private Telerik.WinControls.UI.RadLabel lbITunesIsNotAvailable;
		private PictureBox pbInfoIcon;
		private Telerik.WinControls.UI.RadPanel pnForKillService;
		private Telerik.WinControls.UI.RadButton btKillAdb;

		///Returns instance of the mobile device dispatcher.
		public MobileDeviceDispatcher MobileDeviceDispatcher { get; private set; }

		/// <summary>
		/// Selects which device type is listed and which help the "device not shown" label opens;
		/// StartDeviceMonitor overwrites it.
		/// </summary>
		private DeviceType selectedListControlDeviceType = DeviceType.AndroidDevice;

		///List of shown devices control.
		private List<MobileDevice> _shownDevices = new List<MobileDevice>();

		#endregion

		public MobileDevicesListControl()
		{
			InitializeComponent();

			lbDeviceNotShown.Click += OnDeviceNotShownLabelClicked;
		}

		private void OnDeviceNotShownLabelClicked(object sender, EventArgs e)
		{
			ExceptionHelper.SafeUIHandler(() =>
			{
				// Android users get the step-by-step manual dialog; Apple users get a notification
				// about acquisition prerequisites.
				if (selectedListControlDeviceType == DeviceType.AndroidDevice)
				{
					using (var manualForm = new ManualForm())
						manualForm.ShowDialog(Program.MessageBoxParentWindow);
				}
				else
				{
					NotificationForm.ShowNotificationFormAsDialog(Terms.CheckAcquisitionPrerequisites, Terms.AppleThereIsNoDeviceInList, false);
				}
			});
		}

		#region Start/Stop operations

		///Returns true if control is in design mode.
		private bool IsDesignMode
		{
			get { return UiHelper.IsDesignMode(this); }
		}

		///Starts device monitoring.
		public void StartDeviceMonitor(DeviceType deviceType)
		{
			if(IsDesignMode) return;

			selectedListControlDeviceType = deviceType;

			// The dispatcher is created only once; later calls while monitoring change the listing
			// filter but keep a dispatcher built with the first device type.
			if (MobileDeviceDispatcher == null)
			{
				MobileDeviceDispatcher = new MobileDeviceDispatcher(taskHost, deviceType, true, true);
				MobileDeviceDispatcher.SomethingHasChanged += OnUpdateTimerTick;
				MobileDeviceDispatcher.ChangedAdbState += ChangedServiceState;
				MobileDeviceDispatcher.ChangedUsbmuxState += ChangedServiceState;

				// Fills the list and warning panel immediately rather than waiting for the first
				// dispatcher event.
				OnUpdateTimerTick();
				UpdatePromotMessage();
			}
		}

		///Stop device monitoring.
		public void StopDeviceMonitor()
		{
			// With no dispatcher this does nothing; clearing the property lets a later
			// StartDeviceMonitor build a fresh one.
			if (MobileDeviceDispatcher != null)
			{
				MobileDeviceDispatcher.SomethingHasChanged -= OnUpdateTimerTick;
				MobileDeviceDispatcher.ChangedAdbState -= ChangedServiceState;
				MobileDeviceDispatcher.ChangedUsbmuxState -= ChangedServiceState;
				MobileDeviceDispatcher.Dispose();
				MobileDeviceDispatcher = null;
			}
		}

		#endregion Start/Stop operations

		public void ClearList()
		{
			// Passing an empty list still raises SelectionChanged, so listeners see the selection
			// become empty.
			_shownDevices = new List<MobileDevice>();
			pnUsbmuxIsNotAvailable.Visible = false;
			UpdateUI(_shownDevices);
		}

		#region Device list routine

		///Sync on timer tick.
		private void OnUpdateTimerTick()
		{
			ExceptionHelper.SafeLoggedHandler(() =>
			{
				if (IsDesignMode)
					return;

				// A disposed or hidden control stops monitoring, which unsubscribes from and
				// disposes the dispatcher.
				if (IsDisposed)
					StopDeviceMonitor();

				if (!Visible)
					StopDeviceMonitor();

				_shownDevices = MobileDeviceDispatcher.GetMobileDevicesOfType(selectedListControlDeviceType).ToList();

				UpdateUI(_shownDevices);
			});
		}

		private void ChangedServiceState(bool state)
		{
			// Both service events share this handler; the bool is ignored and the current state is
			// re-read from the dispatcher.
			UpdatePromotMessage();
		}

		// for apple devices displays usbmux.dll state, for android devices - adb state
		private void UpdatePromotMessage()
		{
			if (selectedListControlDeviceType == DeviceType.AppleDevice)
			{
				var isUsbmuxAvailable = MobileDeviceDispatcher.UsbmuxIsAvailable;

				CallSynchronized(() =>
				{
					pnUsbmuxIsNotAvailable.Visible = !isUsbmuxAvailable;
					lbITunesIsNotAvailable.Text = Terms.ITunesServiceIsUnavailable;
					btKillAdb.Visible = false;
				});
			}
			else if (selectedListControlDeviceType == DeviceType.AndroidDevice)
			{
				var isAndroidServiceRunning = MobileDeviceDispatcher.IsAdbRunning;

				CallSynchronized(() =>
				{
					// This is the opposite sense from the Apple branch: the panel appears when adb
					// is running, together with the button that kills it.
					pnUsbmuxIsNotAvailable.Visible = isAndroidServiceRunning;
					lbITunesIsNotAvailable.Text = Terms.DetectedAdbService;
					btKillAdb.Visible = true;
				});
			}
		}

		private void UpdateUI(List<MobileDevice> deviceInfosList)
		{
			CallSynchronized(() =>
			{
				ExceptionHelper.SafeLoggedHandler(() =>
				{
					// Select is deferred, so each card is created and filled only when lbDevices
					// enumerates the sequence.
					var newItems = deviceInfosList.Select((deviceInfo, index) =>
					{
						var deviceControl = new DeviceInfoControl();
						deviceControl.Fill(deviceInfo, MobileDeviceDispatcher);

						if (index == 0)
						{
							deviceControl.Selected = true;
						}

						// Subscribing after preselecting the first card keeps that preselection
						// from running OnDeviceSelectionChanged.
						deviceControl.SelectionChanged += OnDeviceSelectionChanged;
						return deviceControl;
					});

					lbDevices.Items = newItems;
					SelectionChanged(this, new EventArgs());
				});
			});
		}
		
		private void OnDeviceSelectionChanged(object sender, EventArgs e)
		{
			ExceptionHelper.SafeUIHandler(() =>
			{
				var changedControl = sender as DeviceInfoControl;
				if (changedControl == null) return;

				if (changedControl.Selected)
				{
					//Turn off selection for other controls.
					lbDevices.Items.Except(new[] { changedControl }).OfType<DeviceInfoControl>().ForEach(devControl => devControl.Selected = false);
					if (SelectionChanged != null) SelectionChanged(this, null);
				}
			});
		}

		private void KillAdbButtonClick(object sender, EventArgs e)
		{
			EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.AdbClient.KillAdbService();
		}

		private void CallSynchronized(Action act)
		{
			if (IsDisposed)
				return;
			// Invoke blocks until the action has run on the UI thread; a disposed control skips
			// the work.
			if (InvokeRequired)
				Invoke(act);
			else
				act();
		}

		#endregion Device list routine

		///Selected device.
		public MobileDevice SelectedDevice
		{
			get
			{
				// Returns the device of the first selected card, or null when the list is empty or
				// nothing is selected.
				var deviceControl = lbDevices.Items.OfType<DeviceInfoControl>().FirstOrDefault(deviceControl1 => deviceControl1.Selected);
				return deviceControl != null ? deviceControl.Device : null;
			}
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
