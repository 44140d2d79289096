using EvidenceCenter.Properties;

namespace BradaLin.Gui
{
	internal partial class LoginPasswordControl
	{
		/// <summary>
		///  Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.TextBox loginTextbox;
		private System.Windows.Forms.TextBox passwordTextbox;
		private System.Windows.Forms.Label loginLabel;
		private System.Windows.Forms.Label passwordLabel;

		/// <summary>
		///  Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.loginTextbox = new System.Windows.Forms.TextBox();
			this.passwordTextbox = new System.Windows.Forms.TextBox();
			this.loginLabel = new System.Windows.Forms.Label();
			this.passwordLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// loginLabel
			// 
			this.loginLabel.AutoSize = true;
			this.loginLabel.Location = new System.Drawing.Point(3, 6);
			this.loginLabel.Name = "loginLabel";
			this.loginLabel.TabIndex = 3;
			this.loginLabel.Text = Terms.Login;
			// 
			// loginTextbox
			// 
			this.loginTextbox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.loginTextbox.Location = new System.Drawing.Point(6, 26);
			this.loginTextbox.Name = "loginTextbox";
			this.loginTextbox.Size = new System.Drawing.Size(258, 22);
			this.loginTextbox.TabIndex = 1;
			// 
			// passwordLabel
			// 
			this.passwordLabel.AutoSize = true;
			this.passwordLabel.Location = new System.Drawing.Point(3, 61);
			this.passwordLabel.Name = "passwordLabel";
			this.passwordLabel.TabIndex = 4;
			this.passwordLabel.Text = Terms.Password;
			// 
			// passwordTextbox
			// 
			this.passwordTextbox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.passwordTextbox.Location = new System.Drawing.Point(6, 81);
			this.passwordTextbox.Name = "passwordTextbox";
			this.passwordTextbox.Size = new System.Drawing.Size(258, 22);
			this.passwordTextbox.TabIndex = 2;
			this.passwordTextbox.UseSystemPasswordChar = true;
			// 
			// LoginPasswordControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.passwordTextbox);
			this.Controls.Add(this.loginTextbox);
			this.Controls.Add(this.passwordLabel);
			this.Controls.Add(this.loginLabel);
			this.Name = "LoginPasswordControl";
			this.Size = new System.Drawing.Size(270, 120);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
