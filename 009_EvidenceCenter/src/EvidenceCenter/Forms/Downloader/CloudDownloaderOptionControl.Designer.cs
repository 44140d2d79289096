namespace EvidenceCenter.Forms.Downloader
{
    partial class CloudDownloaderOptionControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EvidenceCenter.Forms.Downloader.CloudDownloaderOptionControl));
            this.gbAuthenticationMethod = new Telerik.WinControls.UI.RadGroupBox();
            this.authenticationMethodLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.gbDataToDownload = new Telerik.WinControls.UI.RadGroupBox();
            this.capabilitiesLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.authenticationInfoPanel = new Telerik.WinControls.UI.RadGroupBox();
            this.lbTargetDirectory = new Telerik.WinControls.UI.RadLabel();
            this.tbTargetFolder = new Telerik.WinControls.UI.RadTextBox();
            this.btBrowse = new Telerik.WinControls.UI.RadButton();
            this.lbHintText = new Telerik.WinControls.UI.RadLabel();
            this.pnlHintImage = new Telerik.WinControls.UI.RadPanel();
            this.lbHelpShowMore = new Telerik.WinControls.UI.RadLabel();
            ((System.ComponentModel.ISupportInitialize)(this.gbAuthenticationMethod)).BeginInit();
            this.gbAuthenticationMethod.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbDataToDownload)).BeginInit();
            this.gbDataToDownload.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.authenticationInfoPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbTargetDirectory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbTargetFolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btBrowse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbHintText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlHintImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbHelpShowMore)).BeginInit();
            this.SuspendLayout();
            // 
            // gbAuthenticationMethod
            // 
            this.gbAuthenticationMethod.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.gbAuthenticationMethod.Controls.Add(this.authenticationMethodLayout);
            resources.ApplyResources(this.gbAuthenticationMethod, "gbAuthenticationMethod");
            this.gbAuthenticationMethod.Name = "gbAuthenticationMethod";
            // 
            // authenticationMethodLayout
            // 
            resources.ApplyResources(this.authenticationMethodLayout, "authenticationMethodLayout");
            this.authenticationMethodLayout.Name = "authenticationMethodLayout";
            // 
            // gbDataToDownload
            // 
            this.gbDataToDownload.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            resources.ApplyResources(this.gbDataToDownload, "gbDataToDownload");
            this.gbDataToDownload.Controls.Add(this.capabilitiesLayout);
            this.gbDataToDownload.Name = "gbDataToDownload";
            // 
            // capabilitiesLayout
            // 
            resources.ApplyResources(this.capabilitiesLayout, "capabilitiesLayout");
            this.capabilitiesLayout.Name = "capabilitiesLayout";
            // 
            // authenticationInfoPanel
            // 
            this.authenticationInfoPanel.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            resources.ApplyResources(this.authenticationInfoPanel, "authenticationInfoPanel");
            this.authenticationInfoPanel.Name = "authenticationInfoPanel";
            // 
            // lbTargetDirectory
            // 
            resources.ApplyResources(this.lbTargetDirectory, "lbTargetDirectory");
            this.lbTargetDirectory.Name = "lbTargetDirectory";
            // 
            // tbTargetFolder
            // 
            resources.ApplyResources(this.tbTargetFolder, "tbTargetFolder");
            this.tbTargetFolder.Name = "tbTargetFolder";
            // 
            // btBrowse
            // 
            resources.ApplyResources(this.btBrowse, "btBrowse");
            this.btBrowse.Name = "btBrowse";
            this.btBrowse.Click += new System.EventHandler(this.OnBrowseButtonClick);
            // 
            // lbHintText
            // 
            resources.ApplyResources(this.lbHintText, "lbHintText");
            this.lbHintText.Name = "lbHintText";
            // 
            // pnlHintImage
            // 
            resources.ApplyResources(this.pnlHintImage, "pnlHintImage");
            this.pnlHintImage.Name = "pnlHintImage";
            ((Telerik.WinControls.Primitives.BorderPrimitive)(this.pnlHintImage.GetChildAt(0).GetChildAt(1))).Visibility = Telerik.WinControls.ElementVisibility.Hidden;
            // 
            // lbHelpShowMore
            // 
            resources.ApplyResources(this.lbHelpShowMore, "lbHelpShowMore");
            this.lbHelpShowMore.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbHelpShowMore.ForeColor = System.Drawing.Color.Blue;
            this.lbHelpShowMore.Name = "lbHelpShowMore";
            this.lbHelpShowMore.TabStop = true;
            // 
            // CloudDownloaderOptionControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbHelpShowMore);
            this.Controls.Add(this.lbHintText);
            this.Controls.Add(this.pnlHintImage);
            this.Controls.Add(this.btBrowse);
            this.Controls.Add(this.tbTargetFolder);
            this.Controls.Add(this.lbTargetDirectory);
            this.Controls.Add(this.authenticationInfoPanel);
            this.Controls.Add(this.gbDataToDownload);
            this.Controls.Add(this.gbAuthenticationMethod);
            this.Name = "CloudDownloaderOptionControl";
            ((System.ComponentModel.ISupportInitialize)(this.gbAuthenticationMethod)).EndInit();
            this.gbAuthenticationMethod.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbDataToDownload)).EndInit();
            this.gbDataToDownload.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.authenticationInfoPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbTargetDirectory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbTargetFolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btBrowse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbHintText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlHintImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbHelpShowMore)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private Telerik.WinControls.UI.RadGroupBox gbAuthenticationMethod;
        private Telerik.WinControls.UI.RadGroupBox gbDataToDownload;
        private Telerik.WinControls.UI.RadGroupBox authenticationInfoPanel;
        private Telerik.WinControls.UI.RadLabel lbTargetDirectory;
        private Telerik.WinControls.UI.RadTextBox tbTargetFolder;
        private Telerik.WinControls.UI.RadButton btBrowse;
        private System.Windows.Forms.FlowLayoutPanel authenticationMethodLayout;
        private System.Windows.Forms.FlowLayoutPanel capabilitiesLayout;
        private Telerik.WinControls.UI.RadLabel lbHintText;
        private Telerik.WinControls.UI.RadPanel pnlHintImage;
        private Telerik.WinControls.UI.RadLabel lbHelpShowMore;
    }
}
