namespace EvidenceCenter.Forms.Acquisition.Mobile
{
	partial class ManualForm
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
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManualForm));
            this.btOK = new Telerik.WinControls.UI.RadButton();
            this.radRichTextEditor1 = new Telerik.WinControls.UI.RadRichTextEditor();
            ((System.ComponentModel.ISupportInitialize)(this.btOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRichTextEditor1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // btOK
            // 
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Name = "btOK";
            // 
            // radRichTextEditor1
            // 
            resources.ApplyResources(this.radRichTextEditor1, "radRichTextEditor1");
            this.radRichTextEditor1.BorderColor = System.Drawing.Color.Transparent;
            this.radRichTextEditor1.CaretWidth = float.NaN;
            this.radRichTextEditor1.HyperlinkNavigationMode = Telerik.WinForms.Documents.UI.HyperlinkNavigationMode.Click;
            this.radRichTextEditor1.ImageSelectionAdornerSettings.CanDrag = false;
            this.radRichTextEditor1.ImageSelectionAdornerSettings.CanResize = false;
            this.radRichTextEditor1.ImageSelectionAdornerSettings.CanRotate = false;
            this.radRichTextEditor1.IsContextMenuEnabled = false;
            this.radRichTextEditor1.IsReadOnly = true;
            this.radRichTextEditor1.IsSelectionMiniToolBarEnabled = false;
            this.radRichTextEditor1.LayoutMode = (Telerik.WinForms.Documents.Model.DocumentLayoutMode?)(Telerik.WinForms.Documents.Model.DocumentLayoutMode.Paged);
            this.radRichTextEditor1.Name = "radRichTextEditor1";
            this.radRichTextEditor1.SelectionFill = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(78)))), ((int)(((byte)(158)))), ((int)(((byte)(255)))));
            // 
            // ManualForm
            // 
            this.AcceptButton = this.btOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.radRichTextEditor1);
            this.Controls.Add(this.btOK);
            this.Name = "ManualForm";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            ((System.ComponentModel.ISupportInitialize)(this.btOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRichTextEditor1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

		private Telerik.WinControls.UI.RadButton btOK;
		private Telerik.WinControls.UI.RadRichTextEditor radRichTextEditor1;
	}
}
