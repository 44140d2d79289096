namespace EvidenceCenter.Forms.Acquisition.Mobile
{
	partial class MobileDevicesListControl
	{
		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lbDevices = new EvidenceCenter.Forms.Acquisition.Mobile.PanelListControl();
			this.pnDeviceIsNotInList = new Telerik.WinControls.UI.RadPanel();
			this.lbDeviceNotShown = new Telerik.WinControls.UI.RadLabel();
			this.pnUsbmuxIsNotAvailable = new Telerik.WinControls.UI.RadPanel();
			this.pbInfoIcon = new System.Windows.Forms.PictureBox();
			this.lbITunesIsNotAvailable = new Telerik.WinControls.UI.RadLabel();
			this.pnForKillService = new Telerik.WinControls.UI.RadPanel();
			this.btKillAdb = new Telerik.WinControls.UI.RadButton();
			this.pnDeviceIsNotInList.SuspendLayout();
			this.pnUsbmuxIsNotAvailable.SuspendLayout();
			this.pnForKillService.SuspendLayout();
			this.SuspendLayout();
			// 
			// lbDevices
			// 
			this.lbDevices.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbDevices.Name = "lbDevices";
			// 
			// lbDeviceNotShown
			// 
			this.lbDeviceNotShown.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbDeviceNotShown.Name = "lbDeviceNotShown";
			this.lbDeviceNotShown.Text = "My device is not in the list";
			// 
			// pnDeviceIsNotInList
			// 
			this.pnDeviceIsNotInList.Controls.Add(this.lbDeviceNotShown);
			this.pnDeviceIsNotInList.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnDeviceIsNotInList.Name = "pnDeviceIsNotInList";
			this.pnDeviceIsNotInList.Size = new System.Drawing.Size(400, 24);
			// 
			// pbInfoIcon
			// 
			this.pbInfoIcon.Dock = System.Windows.Forms.DockStyle.Left;
			this.pbInfoIcon.Name = "pbInfoIcon";
			this.pbInfoIcon.Size = new System.Drawing.Size(24, 24);
			this.pbInfoIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			// 
			// lbITunesIsNotAvailable
			// 
			this.lbITunesIsNotAvailable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbITunesIsNotAvailable.Name = "lbITunesIsNotAvailable";
			// 
			// pnUsbmuxIsNotAvailable
			// 
			this.pnUsbmuxIsNotAvailable.Controls.Add(this.lbITunesIsNotAvailable);
			this.pnUsbmuxIsNotAvailable.Controls.Add(this.pbInfoIcon);
			this.pnUsbmuxIsNotAvailable.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnUsbmuxIsNotAvailable.Name = "pnUsbmuxIsNotAvailable";
			this.pnUsbmuxIsNotAvailable.Size = new System.Drawing.Size(400, 24);
			// 
			// btKillAdb
			// 
			this.btKillAdb.Dock = System.Windows.Forms.DockStyle.Right;
			this.btKillAdb.Name = "btKillAdb";
			this.btKillAdb.Text = "Stop ADB service";
			this.btKillAdb.Size = new System.Drawing.Size(120, 24);
			this.btKillAdb.Click += new System.EventHandler(this.KillAdbButtonClick);
			// 
			// pnForKillService
			// 
			this.pnForKillService.Controls.Add(this.btKillAdb);
			this.pnForKillService.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnForKillService.Name = "pnForKillService";
			this.pnForKillService.Size = new System.Drawing.Size(400, 28);
			// 
			// MobileDevicesListControl
			// 
			this.Controls.Add(this.lbDevices);
			this.Controls.Add(this.pnForKillService);
			this.Controls.Add(this.pnUsbmuxIsNotAvailable);
			this.Controls.Add(this.pnDeviceIsNotInList);
			this.Name = "MobileDevicesListControl";
			this.Size = new System.Drawing.Size(400, 240);
			this.pnDeviceIsNotInList.ResumeLayout(false);
			this.pnUsbmuxIsNotAvailable.ResumeLayout(false);
			this.pnForKillService.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
