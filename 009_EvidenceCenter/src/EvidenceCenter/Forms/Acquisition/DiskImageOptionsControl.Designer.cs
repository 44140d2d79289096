namespace EvidenceCenter.Forms.Acquisition
{
    partial class DiskImageOptionsControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiskImageOptionsControl));
            this.gbDestination = new Telerik.WinControls.UI.RadGroupBox();
            this.gbSplitOutput = new Telerik.WinControls.UI.RadGroupBox();
            this.tbSplitSize = new Telerik.WinControls.UI.RadTextBoxControl();
            this.cmbSplitUnit = new Telerik.WinControls.UI.RadDropDownList();
            this.gbHash = new Telerik.WinControls.UI.RadGroupBox();
            this.cbVerifyOutput = new Telerik.WinControls.UI.RadCheckBox();
            this.cbMd5 = new Telerik.WinControls.UI.RadCheckBox();
            this.cbSha1 = new Telerik.WinControls.UI.RadCheckBox();
            this.gbFileFormat = new Telerik.WinControls.UI.RadGroupBox();
            this.rbE01Format = new Telerik.WinControls.UI.RadRadioButton();
            this.rbRawFormat = new Telerik.WinControls.UI.RadRadioButton();
            this.lbDestinationImagePath = new Telerik.WinControls.UI.RadLabel();
            this.btBrowseDestinationPath = new Telerik.WinControls.UI.RadButton();
            this.tbImagePath = new Telerik.WinControls.UI.RadTextBoxControl();
            this.gbSource = new Telerik.WinControls.UI.RadGroupBox();
            this.diskListView = new EvidenceCenter.Forms.Controls.DiskListView();
            ((System.ComponentModel.ISupportInitialize)(this.gbDestination)).BeginInit();
            this.gbDestination.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbSplitOutput)).BeginInit();
            this.gbSplitOutput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbSplitSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSplitUnit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbHash)).BeginInit();
            this.gbHash.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbVerifyOutput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbMd5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSha1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFileFormat)).BeginInit();
            this.gbFileFormat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbE01Format)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbRawFormat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbDestinationImagePath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btBrowseDestinationPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbImagePath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbSource)).BeginInit();
            this.gbSource.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbDestination
            // 
            this.gbDestination.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            resources.ApplyResources(this.gbDestination, "gbDestination");
            this.gbDestination.Controls.Add(this.gbSplitOutput);
            this.gbDestination.Controls.Add(this.gbHash);
            this.gbDestination.Controls.Add(this.gbFileFormat);
            this.gbDestination.Controls.Add(this.lbDestinationImagePath);
            this.gbDestination.Controls.Add(this.btBrowseDestinationPath);
            this.gbDestination.Controls.Add(this.tbImagePath);
            this.gbDestination.Name = "gbDestination";
            // 
            // gbSplitOutput
            // 
            this.gbSplitOutput.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.gbSplitOutput.Controls.Add(this.tbSplitSize);
            this.gbSplitOutput.Controls.Add(this.cmbSplitUnit);
            resources.ApplyResources(this.gbSplitOutput, "gbSplitOutput");
            this.gbSplitOutput.Name = "gbSplitOutput";
            // 
            // tbSplitSize
            // 
            resources.ApplyResources(this.tbSplitSize, "tbSplitSize");
            this.tbSplitSize.Name = "tbSplitSize";
            this.tbSplitSize.VerticalScrollBarState = Telerik.WinControls.UI.ScrollState.AlwaysHide;
            ((Telerik.WinControls.UI.RadTextBoxControlElement)(this.tbSplitSize.GetChildAt(0))).TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            ((Telerik.WinControls.UI.TextBoxViewElement)(this.tbSplitSize.GetChildAt(0).GetChildAt(0))).TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            ((Telerik.WinControls.UI.TextBoxViewElement)(this.tbSplitSize.GetChildAt(0).GetChildAt(0))).Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("resource.Alignment")));
            // 
            // cmbSplitUnit
            // 
            resources.ApplyResources(this.cmbSplitUnit, "cmbSplitUnit");
            this.cmbSplitUnit.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbSplitUnit.Name = "cmbSplitUnit";
            // 
            // gbHash
            // 
            this.gbHash.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.gbHash.Controls.Add(this.cbVerifyOutput);
            this.gbHash.Controls.Add(this.cbMd5);
            this.gbHash.Controls.Add(this.cbSha1);
            resources.ApplyResources(this.gbHash, "gbHash");
            this.gbHash.Name = "gbHash";
            // 
            // cbVerifyOutput
            // 
            resources.ApplyResources(this.cbVerifyOutput, "cbVerifyOutput");
            this.cbVerifyOutput.Name = "cbVerifyOutput";
            // 
            // cbMd5
            // 
            resources.ApplyResources(this.cbMd5, "cbMd5");
            this.cbMd5.Name = "cbMd5";
            // 
            // cbSha1
            // 
            resources.ApplyResources(this.cbSha1, "cbSha1");
            this.cbSha1.Name = "cbSha1";
            // 
            // gbFileFormat
            // 
            this.gbFileFormat.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.gbFileFormat.Controls.Add(this.rbE01Format);
            this.gbFileFormat.Controls.Add(this.rbRawFormat);
            resources.ApplyResources(this.gbFileFormat, "gbFileFormat");
            this.gbFileFormat.Name = "gbFileFormat";
            // 
            // rbE01Format
            // 
            resources.ApplyResources(this.rbE01Format, "rbE01Format");
            this.rbE01Format.Name = "rbE01Format";
            // 
            // rbRawFormat
            // 
            resources.ApplyResources(this.rbRawFormat, "rbRawFormat");
            this.rbRawFormat.Name = "rbRawFormat";
            // 
            // lbDestinationImagePath
            // 
            resources.ApplyResources(this.lbDestinationImagePath, "lbDestinationImagePath");
            this.lbDestinationImagePath.Name = "lbDestinationImagePath";
            // 
            // btBrowseDestinationPath
            // 
            resources.ApplyResources(this.btBrowseDestinationPath, "btBrowseDestinationPath");
            this.btBrowseDestinationPath.Name = "btBrowseDestinationPath";
            // 
            // tbImagePath
            // 
            resources.ApplyResources(this.tbImagePath, "tbImagePath");
            this.tbImagePath.Name = "tbImagePath";
            // 
            // gbSource
            // 
            this.gbSource.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            resources.ApplyResources(this.gbSource, "gbSource");
            this.gbSource.Controls.Add(this.diskListView);
            this.gbSource.Name = "gbSource";
            // 
            // diskListView
            // 
            resources.ApplyResources(this.diskListView, "diskListView");
            this.diskListView.Name = "diskListView";
            this.diskListView.ShowLogicalDisks = true;
            this.diskListView.ShowPhysicalDisks = true;
            // 
            // DiskImageOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbDestination);
            this.Controls.Add(this.gbSource);
            this.MinimumSize = new System.Drawing.Size(631, 440);
            this.Name = "DiskImageOptionsControl";
            ((System.ComponentModel.ISupportInitialize)(this.gbDestination)).EndInit();
            this.gbDestination.ResumeLayout(false);
            this.gbDestination.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbSplitOutput)).EndInit();
            this.gbSplitOutput.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbSplitSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSplitUnit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbHash)).EndInit();
            this.gbHash.ResumeLayout(false);
            this.gbHash.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbVerifyOutput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbMd5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSha1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFileFormat)).EndInit();
            this.gbFileFormat.ResumeLayout(false);
            this.gbFileFormat.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbE01Format)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbRawFormat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbDestinationImagePath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btBrowseDestinationPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbImagePath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbSource)).EndInit();
            this.gbSource.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Telerik.WinControls.UI.RadGroupBox gbDestination;
        private Telerik.WinControls.UI.RadDropDownList cmbSplitUnit;
        private Telerik.WinControls.UI.RadGroupBox gbHash;
        private Telerik.WinControls.UI.RadCheckBox cbVerifyOutput;
        private Telerik.WinControls.UI.RadCheckBox cbMd5;
        private Telerik.WinControls.UI.RadCheckBox cbSha1;
        private Telerik.WinControls.UI.RadLabel lbDestinationImagePath;
        private Telerik.WinControls.UI.RadButton btBrowseDestinationPath;
        private Telerik.WinControls.UI.RadTextBoxControl tbSplitSize;
        private Telerik.WinControls.UI.RadTextBoxControl tbImagePath;
        private Telerik.WinControls.UI.RadGroupBox gbSource;
        private EvidenceCenter.Forms.Controls.DiskListView diskListView;
        private Telerik.WinControls.UI.RadGroupBox gbFileFormat;
        private Telerik.WinControls.UI.RadRadioButton rbE01Format;
        private Telerik.WinControls.UI.RadRadioButton rbRawFormat;
        private Telerik.WinControls.UI.RadGroupBox gbSplitOutput;
    }
}
