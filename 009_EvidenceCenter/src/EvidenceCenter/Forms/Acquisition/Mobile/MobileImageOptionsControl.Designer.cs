namespace EvidenceCenter.Forms.Acquisition.Mobile
{
    partial class MobileImageOptionsControl
    {
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbSource = new Telerik.WinControls.UI.RadGroupBox();
            this.mobileDevicesListControl1 = new EvidenceCenter.Forms.Acquisition.Mobile.MobileDevicesListControl();
            this.gbDestination = new Telerik.WinControls.UI.RadGroupBox();
            this.pnDestinationPath = new Telerik.WinControls.UI.RadPanel();
            this.lbDestinationImagePath = new Telerik.WinControls.UI.RadLabel();
            this.tbImagePath = new Telerik.WinControls.UI.RadTextBoxControl();
            this.btBrowseDestinationPath = new Telerik.WinControls.UI.RadButton();
            this.pnAbBackupOptions = new Telerik.WinControls.UI.RadPanel();
            this.rbAdbBackup = new Telerik.WinControls.UI.RadRadioButton();
            this.rbDdBackup = new Telerik.WinControls.UI.RadRadioButton();
            this.llAdbBackupAdvanceOptions = new EvidenceCenter.Forms.Controls.LinkLabel();
            this.llDdBackupAdvanceOptions = new EvidenceCenter.Forms.Controls.LinkLabel();
            this.gbSource.SuspendLayout();
            this.gbDestination.SuspendLayout();
            this.pnDestinationPath.SuspendLayout();
            this.pnAbBackupOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // mobileDevicesListControl1
            // 
            this.mobileDevicesListControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mobileDevicesListControl1.Name = "mobileDevicesListControl1";
            // 
            // gbSource
            // 
            this.gbSource.Controls.Add(this.mobileDevicesListControl1);
            this.gbSource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbSource.Name = "gbSource";
            this.gbSource.Text = "Source";
            // 
            // lbDestinationImagePath
            // 
            this.lbDestinationImagePath.Location = new System.Drawing.Point(3, 6);
            this.lbDestinationImagePath.Name = "lbDestinationImagePath";
            // 
            // tbImagePath
            // 
            this.tbImagePath.Location = new System.Drawing.Point(3, 26);
            this.tbImagePath.Name = "tbImagePath";
            this.tbImagePath.Size = new System.Drawing.Size(340, 22);
            // 
            // btBrowseDestinationPath
            // 
            this.btBrowseDestinationPath.Location = new System.Drawing.Point(349, 26);
            this.btBrowseDestinationPath.Name = "btBrowseDestinationPath";
            this.btBrowseDestinationPath.Text = "Browse...";
            this.btBrowseDestinationPath.Size = new System.Drawing.Size(80, 22);
            // 
            // pnDestinationPath
            // 
            this.pnDestinationPath.Controls.Add(this.lbDestinationImagePath);
            this.pnDestinationPath.Controls.Add(this.tbImagePath);
            this.pnDestinationPath.Controls.Add(this.btBrowseDestinationPath);
            this.pnDestinationPath.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnDestinationPath.Name = "pnDestinationPath";
            this.pnDestinationPath.Size = new System.Drawing.Size(440, 54);
            // 
            // rbAdbBackup
            // 
            this.rbAdbBackup.Location = new System.Drawing.Point(3, 3);
            this.rbAdbBackup.Name = "rbAdbBackup";
            this.rbAdbBackup.Text = "ADB backup";
            this.rbAdbBackup.IsChecked = true;
            this.rbAdbBackup.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.AndroidAcquisitionMethodChanged);
            // 
            // llAdbBackupAdvanceOptions
            // 
            this.llAdbBackupAdvanceOptions.Location = new System.Drawing.Point(200, 3);
            this.llAdbBackupAdvanceOptions.Name = "llAdbBackupAdvanceOptions";
            this.llAdbBackupAdvanceOptions.Text = "Advanced options";
            this.llAdbBackupAdvanceOptions.Click += new System.EventHandler(this.AdbBackupAdvanceOptionsOpen);
            // 
            // rbDdBackup
            // 
            this.rbDdBackup.Location = new System.Drawing.Point(3, 27);
            this.rbDdBackup.Name = "rbDdBackup";
            this.rbDdBackup.Text = "Physical image (rooted)";
            this.rbDdBackup.Enabled = false;
            this.rbDdBackup.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.AndroidAcquisitionMethodChanged);
            // 
            // llDdBackupAdvanceOptions
            // 
            this.llDdBackupAdvanceOptions.Location = new System.Drawing.Point(200, 27);
            this.llDdBackupAdvanceOptions.Name = "llDdBackupAdvanceOptions";
            this.llDdBackupAdvanceOptions.Text = "Advanced options";
            this.llDdBackupAdvanceOptions.Enabled = false;
            this.llDdBackupAdvanceOptions.Click += new System.EventHandler(this.DdBackupAdvanceOptionsOpen);
            // 
            // pnAbBackupOptions
            // 
            this.pnAbBackupOptions.Controls.Add(this.rbAdbBackup);
            this.pnAbBackupOptions.Controls.Add(this.llAdbBackupAdvanceOptions);
            this.pnAbBackupOptions.Controls.Add(this.rbDdBackup);
            this.pnAbBackupOptions.Controls.Add(this.llDdBackupAdvanceOptions);
            this.pnAbBackupOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnAbBackupOptions.Name = "pnAbBackupOptions";
            this.pnAbBackupOptions.Size = new System.Drawing.Size(440, 52);
            // 
            // gbDestination
            // 
            this.gbDestination.Controls.Add(this.pnAbBackupOptions);
            this.gbDestination.Controls.Add(this.pnDestinationPath);
            this.gbDestination.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gbDestination.Name = "gbDestination";
            this.gbDestination.Text = "Destination";
            this.gbDestination.Size = new System.Drawing.Size(440, 130);
            // 
            // MobileImageOptionsControl
            // 
            this.Controls.Add(this.gbSource);
            this.Controls.Add(this.gbDestination);
            this.Name = "MobileImageOptionsControl";
            this.Size = new System.Drawing.Size(440, 360);
            this.gbSource.ResumeLayout(false);
            this.pnDestinationPath.ResumeLayout(false);
            this.pnAbBackupOptions.ResumeLayout(false);
            this.gbDestination.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
