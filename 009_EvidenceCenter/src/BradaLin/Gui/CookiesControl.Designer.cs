namespace BradaLin.Gui
{
	internal partial class CookiesControl
	{
		/// <summary>
		///  Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.TextBox webAuthUserTextbox;
		private System.Windows.Forms.TextBox webAuthTokenTextbox;
		private System.Windows.Forms.Label webAuthUserLabel;
		private System.Windows.Forms.Label webAuthTokenLabel;
		private System.Windows.Forms.Label webAuthPcsDocumentsLabel;
		private System.Windows.Forms.TextBox webAuthPcsDocumentsTextbox;
		
		/// <summary>
		///  Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">
		///  true if managed resources should be disposed; otherwise, false.
		/// </param>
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
		///  Required method for Designer support - do not modify
		///  the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.webAuthUserTextbox = new System.Windows.Forms.TextBox();
			this.webAuthTokenTextbox = new System.Windows.Forms.TextBox();
			this.webAuthUserLabel = new System.Windows.Forms.Label();
			this.webAuthTokenLabel = new System.Windows.Forms.Label();
			this.webAuthPcsDocumentsLabel = new System.Windows.Forms.Label();
			this.webAuthPcsDocumentsTextbox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// webAuthUserTextbox
			// 
			this.webAuthUserTextbox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.webAuthUserTextbox.Location = new System.Drawing.Point(6, 81);
			this.webAuthUserTextbox.Name = "webAuthUserTextbox";
			this.webAuthUserTextbox.Size = new System.Drawing.Size(258, 22);
			this.webAuthUserTextbox.TabIndex = 2;
			// 
			// webAuthTokenTextbox
			// 
			this.webAuthTokenTextbox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.webAuthTokenTextbox.Location = new System.Drawing.Point(6, 26);
			this.webAuthTokenTextbox.Name = "webAuthTokenTextbox";
			this.webAuthTokenTextbox.Size = new System.Drawing.Size(258, 22);
			this.webAuthTokenTextbox.TabIndex = 1;
			// 
			// webAuthUserLabel
			// 
			this.webAuthUserLabel.AutoSize = true;
			this.webAuthUserLabel.Location = new System.Drawing.Point(3, 61);
			this.webAuthUserLabel.Name = "webAuthUserLabel";
			this.webAuthUserLabel.Size = new System.Drawing.Size(187, 17);
			this.webAuthUserLabel.TabIndex = 5;
			this.webAuthUserLabel.Text = "X-APPLE-WEBAUTH-USER:";
			// 
			// webAuthTokenLabel
			// 
			this.webAuthTokenLabel.AutoSize = true;
			this.webAuthTokenLabel.Location = new System.Drawing.Point(3, 6);
			this.webAuthTokenLabel.Name = "webAuthTokenLabel";
			this.webAuthTokenLabel.Size = new System.Drawing.Size(197, 17);
			this.webAuthTokenLabel.TabIndex = 4;
			this.webAuthTokenLabel.Text = "X-APPLE-WEBAUTH-TOKEN:";
			// 
			// webAuthPcsDocumentsLabel
			// 
			this.webAuthPcsDocumentsLabel.AutoSize = true;
			this.webAuthPcsDocumentsLabel.Location = new System.Drawing.Point(3, 117);
			this.webAuthPcsDocumentsLabel.Name = "webAuthPcsDocumentsLabel";
			this.webAuthPcsDocumentsLabel.Size = new System.Drawing.Size(252, 17);
			this.webAuthPcsDocumentsLabel.TabIndex = 8;
			this.webAuthPcsDocumentsLabel.Text = "X-APPLE-WEBAUTH-PCS-Documents:";
			// 
			// webAuthPcsDocumentsTextbox
			// 
			this.webAuthPcsDocumentsTextbox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
									| System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.webAuthPcsDocumentsTextbox.Location = new System.Drawing.Point(3, 141);
			this.webAuthPcsDocumentsTextbox.Multiline = true;
			this.webAuthPcsDocumentsTextbox.Name = "webAuthPcsDocumentsTextbox";
			this.webAuthPcsDocumentsTextbox.Size = new System.Drawing.Size(262, 136);
			this.webAuthPcsDocumentsTextbox.TabIndex = 3;
			// 
			// CookiesControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.webAuthPcsDocumentsTextbox);
			this.Controls.Add(this.webAuthPcsDocumentsLabel);
			this.Controls.Add(this.webAuthUserTextbox);
			this.Controls.Add(this.webAuthTokenTextbox);
			this.Controls.Add(this.webAuthUserLabel);
			this.Controls.Add(this.webAuthTokenLabel);
			this.Name = "CookiesControl";
			this.Size = new System.Drawing.Size(270, 282);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
