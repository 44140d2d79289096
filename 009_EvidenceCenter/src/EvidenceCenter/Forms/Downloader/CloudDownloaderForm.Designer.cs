namespace EvidenceCenter.Forms.Downloader
{
    partial class CloudDownloaderForm
    {
        private System.ComponentModel.IContainer components;
        private Telerik.WinControls.UI.RadButton btOk;
        private Telerik.WinControls.UI.RadButton btCancel;
        private Telerik.WinControls.UI.RadLayoutControl optionsLayout;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CloudDownloaderForm));
            this.btOk = new Telerik.WinControls.UI.RadButton();
            this.btCancel = new Telerik.WinControls.UI.RadButton();
            this.optionsLayout = new Telerik.WinControls.UI.RadLayoutControl();
            ((System.ComponentModel.ISupportInitialize)(this.btOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionsLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // btOk
            // 
            resources.ApplyResources(this.btOk, "btOk");
            this.btOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOk.Name = "btOk";
            // 
            // btCancel
            // 
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Name = "btCancel";
            // 
            // optionsLayout
            // 
            this.optionsLayout.AllowCustomize = false;
            this.optionsLayout.AllowHiddenItems = false;
            resources.ApplyResources(this.optionsLayout, "optionsLayout");
            this.optionsLayout.Name = "optionsLayout";
            // 
            // CloudDownloaderForm
            // 
            this.AcceptButton = this.btOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.Controls.Add(this.optionsLayout);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOk);
            this.Name = "CloudDownloaderForm";
            this.RootElement.ApplyShapeToControl = true;
            ((System.ComponentModel.ISupportInitialize)(this.btOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionsLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
