namespace EvidenceCenter.Forms.Acquisition.Mobile
{
	partial class DeviceInfoControl
	{
		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlMain = new Telerik.WinControls.UI.RadPanel();
			this.pnlImage = new Telerik.WinControls.UI.RadPanel();
			this.pnlContent = new Telerik.WinControls.UI.RadPanel();
			this.lbDeviceDisplayName = new Telerik.WinControls.UI.RadLabel();
			this.deviceProperties = new EvidenceCenter.Forms.Controls.FlatListControl.FlatPropertyList();
			this.pnlNoDriver = new Telerik.WinControls.UI.RadPanel();
			this.lbNoDriver = new Telerik.WinControls.UI.RadLabel();
			this.pnAllowUsbDebugging = new Telerik.WinControls.UI.RadPanel();
			this.lbAllowUsbDebugging = new Telerik.WinControls.UI.RadLabel();
			this.pnlMain.SuspendLayout();
			this.pnlContent.SuspendLayout();
			this.pnlNoDriver.SuspendLayout();
			this.pnAllowUsbDebugging.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlImage
			// 
			this.pnlImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.pnlImage.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlImage.Name = "pnlImage";
			this.pnlImage.Size = new System.Drawing.Size(64, 96);
			// 
			// lbDeviceDisplayName
			// 
			this.lbDeviceDisplayName.Dock = System.Windows.Forms.DockStyle.Top;
			this.lbDeviceDisplayName.Name = "lbDeviceDisplayName";
			// 
			// deviceProperties
			// 
			this.deviceProperties.Dock = System.Windows.Forms.DockStyle.Fill;
			this.deviceProperties.Name = "deviceProperties";
			// 
			// lbNoDriver
			// 
			this.lbNoDriver.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbNoDriver.Name = "lbNoDriver";
			this.lbNoDriver.Text = "No driver for this device: click for help";
			// 
			// pnlNoDriver
			// 
			this.pnlNoDriver.Controls.Add(this.lbNoDriver);
			this.pnlNoDriver.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlNoDriver.Name = "pnlNoDriver";
			this.pnlNoDriver.Size = new System.Drawing.Size(300, 20);
			// 
			// lbAllowUsbDebugging
			// 
			this.lbAllowUsbDebugging.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbAllowUsbDebugging.Name = "lbAllowUsbDebugging";
			// 
			// pnAllowUsbDebugging
			// 
			this.pnAllowUsbDebugging.Controls.Add(this.lbAllowUsbDebugging);
			this.pnAllowUsbDebugging.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnAllowUsbDebugging.Name = "pnAllowUsbDebugging";
			this.pnAllowUsbDebugging.Size = new System.Drawing.Size(300, 20);
			// 
			// pnlContent
			// 
			this.pnlContent.Controls.Add(this.deviceProperties);
			this.pnlContent.Controls.Add(this.lbDeviceDisplayName);
			this.pnlContent.Controls.Add(this.pnlNoDriver);
			this.pnlContent.Controls.Add(this.pnAllowUsbDebugging);
			this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlContent.Name = "pnlContent";
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.pnlContent);
			this.pnlMain.Controls.Add(this.pnlImage);
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.BackColorChanged += new System.EventHandler(this.pnlMainBackColorChanged);
			// 
			// DeviceInfoControl
			// 
			this.Controls.Add(this.pnlMain);
			this.Name = "DeviceInfoControl";
			this.Size = new System.Drawing.Size(380, 96);
			this.pnAllowUsbDebugging.ResumeLayout(false);
			this.pnlNoDriver.ResumeLayout(false);
			this.pnlContent.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
