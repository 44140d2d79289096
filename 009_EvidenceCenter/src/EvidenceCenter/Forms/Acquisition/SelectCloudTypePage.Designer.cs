namespace EvidenceCenter.Forms.Acquisition
{
    partial class SelectCloudTypePage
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectCloudTypePage));
            this.pnlCenteredContainer = new Telerik.WinControls.UI.RadPanel();
            this.lbiCloud = new Telerik.WinControls.UI.RadLabel();
            this.lbGooglePlus = new Telerik.WinControls.UI.RadLabel();
            this.btiCloud = new Telerik.WinControls.UI.RadButton();
            this.lbGoogleDrive = new Telerik.WinControls.UI.RadLabel();
            this.btGoogleDrive = new Telerik.WinControls.UI.RadButton();
            this.btGooglePlus = new Telerik.WinControls.UI.RadButton();
            this.pnlMain = new Telerik.WinControls.UI.RadPanel();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCenteredContainer)).BeginInit();
            this.pnlCenteredContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbiCloud)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbGooglePlus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btiCloud)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbGoogleDrive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btGoogleDrive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btGooglePlus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCenteredContainer
            // 
            resources.ApplyResources(this.pnlCenteredContainer, "pnlCenteredContainer");
            this.pnlCenteredContainer.Controls.Add(this.lbiCloud);
            this.pnlCenteredContainer.Controls.Add(this.lbGooglePlus);
            this.pnlCenteredContainer.Controls.Add(this.btiCloud);
            this.pnlCenteredContainer.Controls.Add(this.lbGoogleDrive);
            this.pnlCenteredContainer.Controls.Add(this.btGoogleDrive);
            this.pnlCenteredContainer.Controls.Add(this.btGooglePlus);
            this.pnlCenteredContainer.Name = "pnlCenteredContainer";
            ((Telerik.WinControls.Primitives.BorderPrimitive)(((Telerik.WinControls.UI.RadPanelElement)(this.pnlCenteredContainer.GetChildAt(0))).GetChildAt(1))).Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            // 
            // lbiCloud
            // 
            resources.ApplyResources(this.lbiCloud, "lbiCloud");
            this.lbiCloud.Name = "lbiCloud";
            // 
            // lbGooglePlus
            // 
            resources.ApplyResources(this.lbGooglePlus, "lbGooglePlus");
            this.lbGooglePlus.Name = "lbGooglePlus";
            // 
            // btiCloud
            // 
            resources.ApplyResources(this.btiCloud, "btiCloud");
            this.btiCloud.Name = "btiCloud";
            // 
            // lbGoogleDrive
            // 
            resources.ApplyResources(this.lbGoogleDrive, "lbGoogleDrive");
            this.lbGoogleDrive.Name = "lbGoogleDrive";
            // 
            // btGoogleDrive
            // 
            this.btGoogleDrive.Image = global::EvidenceCenter.Properties.Resources.googleDrive1;
            resources.ApplyResources(this.btGoogleDrive, "btGoogleDrive");
            this.btGoogleDrive.Name = "btGoogleDrive";
            // 
            // btGooglePlus
            // 
            this.btGooglePlus.Image = global::EvidenceCenter.Properties.Resources.googlePlus1;
            resources.ApplyResources(this.btGooglePlus, "btGooglePlus");
            this.btGooglePlus.Name = "btGooglePlus";
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlCenteredContainer);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Name = "pnlMain";
            ((Telerik.WinControls.Primitives.BorderPrimitive)(((Telerik.WinControls.UI.RadPanelElement)(this.pnlMain.GetChildAt(0))).GetChildAt(1))).Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.MinimumSize = new System.Drawing.Size(646, 461);
            this.Name = "SelectCloudTypePage";
            this.Controls.SetChildIndex(this.pnlMain, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pnlCenteredContainer)).EndInit();
            this.pnlCenteredContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lbiCloud)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbGooglePlus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btiCloud)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbGoogleDrive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btGoogleDrive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btGooglePlus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Telerik.WinControls.UI.RadPanel pnlCenteredContainer;
        private Telerik.WinControls.UI.RadLabel lbGooglePlus;
        private Telerik.WinControls.UI.RadLabel lbGoogleDrive;
        private Telerik.WinControls.UI.RadButton btGoogleDrive;
        private Telerik.WinControls.UI.RadButton btGooglePlus;
        private Telerik.WinControls.UI.RadPanel pnlMain;
        private Telerik.WinControls.UI.RadLabel lbiCloud;
        private Telerik.WinControls.UI.RadButton btiCloud;
    }
}
