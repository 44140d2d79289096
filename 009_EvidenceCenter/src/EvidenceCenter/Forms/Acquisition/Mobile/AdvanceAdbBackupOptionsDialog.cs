/*
 * Shows three check boxes that decide whether system, SD card and APK data are copied, and edits a
 * MobileImagerOptions instance passed in by the caller without keeping a reference to it. The
 * caller calls FillForm before showing the dialog to mirror the current options, then FillOptions
 * to write the boxes back. OK and Cancel close it with DialogResult OK or Cancel, and Enter and
 * Escape trigger them through AcceptButton and CancelButton.
 */
#region

using System.Windows.Forms;
using EvidenceCenter.Acquisition.MobileImager;
using EvidenceCenter.Properties;
using Telerik.WinControls.UI;

#endregion

namespace EvidenceCenter.Forms.Acquisition.Mobile
{
    public class AdvanceAdbBackupOptionsDialog : BaseForm
    {
        #region constructor

        public AdvanceAdbBackupOptionsDialog() : base("AdvanceAdbBackupOptionsDialog")
        {
            InitializeComponent();
            Icon = Program.BrandManager.ApplicationIcon;
            Text = Terms.AdvancedAdbBackupOptions;
        }

        #endregion

        #region methods

        /// <summary>
        /// Without this call the boxes keep their designer default, which is all checked.
        /// </summary>
        public void FillForm(MobileImagerOptions mobileImagerOptions)
        {
            cbCopySystem.Checked = mobileImagerOptions.CopySystem;
            cbCopySd.Checked = mobileImagerOptions.CopySdCard;
            cbCopyApk.Checked = mobileImagerOptions.CopyApk;
        }

        /// <summary>
        /// Copies the boxes whatever the dialog result was, so a Cancel is honoured only if the
        /// caller skips this call.
        /// </summary>
        public void FillOptions(MobileImagerOptions mobileImagerOptions)
        {
            mobileImagerOptions.CopySystem = cbCopySystem.Checked;
            mobileImagerOptions.CopySdCard = cbCopySd.Checked;
            mobileImagerOptions.CopyApk = cbCopyApk.Checked;
        }

        #endregion

        #region properties

        /// <summary>
        /// Read-only views of the boxes, so single choices can be read without filling an options
        /// object.
        /// </summary>
        public bool CopyApk
        {
            get { return cbCopyApk.Checked; }
        }

        public bool CopySd
        {
            get { return cbCopySd.Checked; }
        }

        public bool CopySystem
        {
            get { return cbCopySystem.Checked; }
        }

        #endregion

        #region IDisposable

        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region component designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(
                typeof(AdvanceAdbBackupOptionsDialog));
            cbCopySd = new RadCheckBox();
            cbCopyApk = new RadCheckBox();
            cbCopySystem = new RadCheckBox();
            btOK = new RadButton();
            btCancel = new RadButton();
            ((System.ComponentModel.ISupportInitialize) (cbCopySd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (cbCopyApk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (cbCopySystem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (btOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (btCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this)).BeginInit();
            SuspendLayout();
            // 
            // cbCopySd
            // 
            resources.ApplyResources(cbCopySd, "cbCopySd");
            cbCopySd.CheckState = System.Windows.Forms.CheckState.Checked;
            cbCopySd.Name = "cbCopySd";
            cbCopySd.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            // 
            // cbCopyApk
            // 
            resources.ApplyResources(cbCopyApk, "cbCopyApk");
            cbCopyApk.CheckState = System.Windows.Forms.CheckState.Checked;
            cbCopyApk.Name = "cbCopyApk";
            cbCopyApk.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            // 
            // cbCopySystem
            // 
            resources.ApplyResources(cbCopySystem, "cbCopySystem");
            cbCopySystem.CheckState = System.Windows.Forms.CheckState.Checked;
            cbCopySystem.Name = "cbCopySystem";
            cbCopySystem.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            // 
            // btOK
            // 
            resources.ApplyResources(btOK, "btOK");
            btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            btOK.Name = "btOK";
            // 
            // btCancel
            // 
            resources.ApplyResources(btCancel, "btCancel");
            btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btCancel.Name = "btCancel";
            // 
            // AdvanceAdbBackupOptionsDialog
            // 
            AcceptButton = btOK;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btCancel;
            Controls.Add(btOK);
            Controls.Add(btCancel);
            Controls.Add(cbCopySd);
            Controls.Add(cbCopyApk);
            Controls.Add(cbCopySystem);
            Name = "AdvanceAdbBackupOptionsDialog";
            RootElement.ApplyShapeToControl = true;
            RootElement.MaxSize = new System.Drawing.Size(450, 250);
            ((System.ComponentModel.ISupportInitialize) (cbCopySd)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (cbCopyApk)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (cbCopySystem)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (btOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (btCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        #region private fields

        private System.ComponentModel.IContainer components;

        private RadCheckBox cbCopySd;
        private RadCheckBox cbCopyApk;
        private RadCheckBox cbCopySystem;
        private RadButton btOK;
        private RadButton btCancel;

        #endregion
    }
}
