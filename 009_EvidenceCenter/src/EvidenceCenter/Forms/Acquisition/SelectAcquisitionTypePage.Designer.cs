namespace EvidenceCenter.Forms.Acquisition
{
    partial class SelectAcquisitionTypePage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectAcquisitionTypePage));
            this.btDisk = new Telerik.WinControls.UI.RadButton();
            this.btMobile = new Telerik.WinControls.UI.RadButton();
            this.btCloud = new Telerik.WinControls.UI.RadButton();
            this.pnlMain = new Telerik.WinControls.UI.RadPanel();
            this.pnlCenteredContainer = new Telerik.WinControls.UI.RadPanel();
            this.lbCloudData = new Telerik.WinControls.UI.RadLabel();
            this.lbMobileDevice = new Telerik.WinControls.UI.RadLabel();
            this.lbHdd = new Telerik.WinControls.UI.RadLabel();
            ((System.ComponentModel.ISupportInitialize)(this.btDisk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btMobile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCloud)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCenteredContainer)).BeginInit();
            this.pnlCenteredContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbCloudData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbMobileDevice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbHdd)).BeginInit();
            this.SuspendLayout();
            // 
            // btDisk
            // 
            resources.ApplyResources(this.btDisk, "btDisk");
            this.btDisk.Name = "btDisk";
            // 
            // btMobile
            // 
            resources.ApplyResources(this.btMobile, "btMobile");
            this.btMobile.Name = "btMobile";
            // 
            // btCloud
            // 
            resources.ApplyResources(this.btCloud, "btCloud");
            this.btCloud.Name = "btCloud";
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlCenteredContainer);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Name = "pnlMain";
            ((Telerik.WinControls.Primitives.BorderPrimitive)(((Telerik.WinControls.UI.RadPanelElement)(this.pnlMain.GetChildAt(0))).GetChildAt(1))).Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            // 
            // pnlCenteredContainer
            // 
            resources.ApplyResources(this.pnlCenteredContainer, "pnlCenteredContainer");
            this.pnlCenteredContainer.Controls.Add(this.lbCloudData);
            this.pnlCenteredContainer.Controls.Add(this.lbMobileDevice);
            this.pnlCenteredContainer.Controls.Add(this.lbHdd);
            this.pnlCenteredContainer.Controls.Add(this.btDisk);
            this.pnlCenteredContainer.Controls.Add(this.btMobile);
            this.pnlCenteredContainer.Controls.Add(this.btCloud);
            this.pnlCenteredContainer.Name = "pnlCenteredContainer";
            ((Telerik.WinControls.Primitives.BorderPrimitive)(((Telerik.WinControls.UI.RadPanelElement)(this.pnlCenteredContainer.GetChildAt(0))).GetChildAt(1))).Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            // 
            // lbCloudData
            // 
            resources.ApplyResources(this.lbCloudData, "lbCloudData");
            this.lbCloudData.Name = "lbCloudData";
            // 
            // lbMobileDevice
            // 
            resources.ApplyResources(this.lbMobileDevice, "lbMobileDevice");
            this.lbMobileDevice.Name = "lbMobileDevice";
            // 
            // lbHdd
            // 
            resources.ApplyResources(this.lbHdd, "lbHdd");
            this.lbHdd.Name = "lbHdd";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnlMain);
            this.MinimumSize = new System.Drawing.Size(580, 330);
            this.Name = "SelectAcquisitionTypePage";
            this.Controls.SetChildIndex(this.pnlMain, 0);
            ((System.ComponentModel.ISupportInitialize)(this.btDisk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btMobile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCloud)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlCenteredContainer)).EndInit();
            this.pnlCenteredContainer.ResumeLayout(false);
            this.pnlCenteredContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbCloudData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbMobileDevice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbHdd)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Telerik.WinControls.UI.RadButton btDisk;
        private Telerik.WinControls.UI.RadButton btMobile;
        private Telerik.WinControls.UI.RadButton btCloud;
        private Telerik.WinControls.UI.RadPanel pnlMain;
        private Telerik.WinControls.UI.RadPanel pnlCenteredContainer;
        private Telerik.WinControls.UI.RadLabel lbHdd;
        private Telerik.WinControls.UI.RadLabel lbCloudData;
        private Telerik.WinControls.UI.RadLabel lbMobileDevice;
    }
}
