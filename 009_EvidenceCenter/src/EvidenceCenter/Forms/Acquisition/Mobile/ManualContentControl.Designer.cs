namespace EvidenceCenter.Forms.Acquisition.Mobile
{
	partial class ManualContentControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManualContentControl));
            this.pnlTextContainer = new Telerik.WinControls.UI.RadPanel();
            this.lbText = new Telerik.WinControls.UI.RadLabel();
            this.pnlImageContainer = new Telerik.WinControls.UI.RadPanel();
            this.pbImage1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTextContainer)).BeginInit();
            this.pnlTextContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlImageContainer)).BeginInit();
            this.pnlImageContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbImage1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTextContainer
            // 
            this.pnlTextContainer.Controls.Add(this.lbText);
            resources.ApplyResources(this.pnlTextContainer, "pnlTextContainer");
            this.pnlTextContainer.Name = "pnlTextContainer";
            // 
            // lbText
            // 
            resources.ApplyResources(this.lbText, "lbText");
            this.lbText.Name = "lbText";
            // 
            // pnlImageContainer
            // 
            this.pnlImageContainer.Controls.Add(this.pbImage1);
            resources.ApplyResources(this.pnlImageContainer, "pnlImageContainer");
            this.pnlImageContainer.Name = "pnlImageContainer";
            ((Telerik.WinControls.Primitives.BorderPrimitive)(this.pnlImageContainer.GetChildAt(0).GetChildAt(1))).Visibility = Telerik.WinControls.ElementVisibility.Hidden;
            // 
            // pbImage1
            // 
            resources.ApplyResources(this.pbImage1, "pbImage1");
            this.pbImage1.Image = global::EvidenceCenter.Properties.Resources.EnableDeveloperMode;
            this.pbImage1.Name = "pbImage1";
            this.pbImage1.TabStop = false;
            // 
            // ManualContentControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlTextContainer);
            this.Controls.Add(this.pnlImageContainer);
            this.Name = "ManualContentControl";
            ((System.ComponentModel.ISupportInitialize)(this.pnlTextContainer)).EndInit();
            this.pnlTextContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lbText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlImageContainer)).EndInit();
            this.pnlImageContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbImage1)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

		private Telerik.WinControls.UI.RadPanel pnlTextContainer;
		private Telerik.WinControls.UI.RadLabel lbText;
		private Telerik.WinControls.UI.RadPanel pnlImageContainer;
		private System.Windows.Forms.PictureBox pbImage1;
	}
}
