namespace EvidenceCenter.Forms
{
    partial class ShowErrorForm
    {
        private System.ComponentModel.IContainer components;
        private Telerik.WinControls.UI.RadLabel lbSorry;
        private Telerik.WinControls.UI.RadButton btExit;
        private Telerik.WinControls.UI.RadButton btDetails;
        private Telerik.WinControls.UI.RadButton btSend;
        private Telerik.WinControls.UI.RadTextBox tbExceptionText;
        private Telerik.WinControls.UI.RadButton btCopyToClipboard;
        private Telerik.WinControls.UI.RadButton btSave;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShowErrorForm));
            this.lbSorry = new Telerik.WinControls.UI.RadLabel();
            this.btExit = new Telerik.WinControls.UI.RadButton();
            this.btDetails = new Telerik.WinControls.UI.RadButton();
            this.btSend = new Telerik.WinControls.UI.RadButton();
            this.tbExceptionText = new Telerik.WinControls.UI.RadTextBox();
            this.btCopyToClipboard = new Telerik.WinControls.UI.RadButton();
            this.btSave = new Telerik.WinControls.UI.RadButton();
            this.SuspendLayout();
            // 
            // lbSorry
            // 
            resources.ApplyResources(this.lbSorry, "lbSorry");
            this.lbSorry.Name = "lbSorry";
            // 
            // btExit
            // 
            resources.ApplyResources(this.btExit, "btExit");
            this.btExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btExit.Name = "btExit";
            this.btExit.Click += new System.EventHandler(this.OnExit);
            // 
            // btDetails
            // 
            resources.ApplyResources(this.btDetails, "btDetails");
            this.btDetails.Name = "btDetails";
            this.btDetails.Click += new System.EventHandler(this.OnDetails);
            // 
            // btSend
            // 
            resources.ApplyResources(this.btSend, "btSend");
            this.btSend.Name = "btSend";
            this.btSend.Click += new System.EventHandler(this.OnSendToSupport);
            // 
            // tbExceptionText
            // 
            resources.ApplyResources(this.tbExceptionText, "tbExceptionText");
            this.tbExceptionText.Name = "tbExceptionText";
            // 
            // btCopyToClipboard
            // 
            resources.ApplyResources(this.btCopyToClipboard, "btCopyToClipboard");
            this.btCopyToClipboard.Name = "btCopyToClipboard";
            this.btCopyToClipboard.Click += new System.EventHandler(this.OnCopyToClipboard);
            // 
            // btSave
            // 
            resources.ApplyResources(this.btSave, "btSave");
            this.btSave.Name = "btSave";
            this.btSave.Click += new System.EventHandler(this.OnSave);
            // 
            // ShowErrorForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btSave);
            this.Controls.Add(this.btCopyToClipboard);
            this.Controls.Add(this.tbExceptionText);
            this.Controls.Add(this.btDetails);
            this.Controls.Add(this.btSend);
            this.Controls.Add(this.btExit);
            this.Controls.Add(this.lbSorry);
            this.MinimizeBox = false;
            this.Name = "ShowErrorForm";
            this.Load += new System.EventHandler(this.OnLoad);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OnHelp);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
