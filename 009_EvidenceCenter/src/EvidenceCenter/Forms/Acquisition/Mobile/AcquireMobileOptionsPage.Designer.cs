namespace EvidenceCenter.Forms.Acquisition.Mobile
{
	partial class AcquireMobileOptionsPage
	{
		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.radPanel1 = new Telerik.WinControls.UI.RadPanel();
			this.pnlHintImage = new Telerik.WinControls.UI.RadPanel();
			this.lbConnectInstruction = new Telerik.WinControls.UI.RadLabel();
			this.mobileImageOptionsControl = new EvidenceCenter.Forms.Acquisition.Mobile.MobileImageOptionsControl();
			this.radPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlHintImage
			// 
			this.pnlHintImage.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlHintImage.Name = "pnlHintImage";
			this.pnlHintImage.Size = new System.Drawing.Size(160, 400);
			// 
			// lbConnectInstruction
			// 
			this.lbConnectInstruction.Dock = System.Windows.Forms.DockStyle.Top;
			this.lbConnectInstruction.Name = "lbConnectInstruction";
			this.lbConnectInstruction.Size = new System.Drawing.Size(440, 40);
			// 
			// mobileImageOptionsControl
			// 
			this.mobileImageOptionsControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mobileImageOptionsControl.Name = "mobileImageOptionsControl";
			// 
			// radPanel1
			// 
			this.radPanel1.Controls.Add(this.mobileImageOptionsControl);
			this.radPanel1.Controls.Add(this.lbConnectInstruction);
			this.radPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.radPanel1.Name = "radPanel1";
			// 
			// AcquireMobileOptionsPage
			// 
			this.Controls.Add(this.radPanel1);
			this.Controls.Add(this.pnlHintImage);
			this.Size = new System.Drawing.Size(600, 400);
			this.Controls.SetChildIndex(this.radPanel1, 0);
			this.Controls.SetChildIndex(this.pnlHintImage, 1);
			this.radPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
