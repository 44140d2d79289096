namespace EvidenceCenter.Forms.Acquisition.Mobile
{
    partial class AdvanceAndroidDdBackupOptionsDialog
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gvPartitions = new Telerik.WinControls.UI.RadGridView();
            this.pnExtraOptions = new Telerik.WinControls.UI.RadPanel();
            this.btOK = new Telerik.WinControls.UI.RadButton();
            this.btCancel = new Telerik.WinControls.UI.RadButton();
            this.pnExtraOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // gvPartitions
            // 
            this.gvPartitions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvPartitions.Name = "gvPartitions";
            // 
            // btOK
            // 
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Location = new System.Drawing.Point(220, 8);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(80, 24);
            this.btOK.Text = "OK";
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(306, 8);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(80, 24);
            this.btCancel.Text = "Cancel";
            // 
            // pnExtraOptions
            // 
            this.pnExtraOptions.Controls.Add(this.btOK);
            this.pnExtraOptions.Controls.Add(this.btCancel);
            this.pnExtraOptions.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnExtraOptions.Name = "pnExtraOptions";
            this.pnExtraOptions.Size = new System.Drawing.Size(400, 40);
            // 
            // AdvanceAndroidDdBackupOptionsDialog
            // 
            this.AcceptButton = this.btOK;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(400, 360);
            this.Controls.Add(this.gvPartitions);
            this.Controls.Add(this.pnExtraOptions);
            this.Name = "AdvanceAndroidDdBackupOptionsDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.pnExtraOptions.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
