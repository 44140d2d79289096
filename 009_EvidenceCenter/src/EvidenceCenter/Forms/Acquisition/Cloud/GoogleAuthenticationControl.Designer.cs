namespace EvidenceCenter.Forms.Acquisition.Cloud
{
    partial class GoogleAuthenticationControl
    {
        /// <summary>
        /// Builds the help box on the right and, on the left, the refresh token switch with its
        /// text box above the panel that hosts the sign-in control. The switch is left off here:
        /// Fill sets it once the options are known.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbHelp = new Telerik.WinControls.UI.RadRichTextEditor();
            this.pnRefreshTocken = new Telerik.WinControls.UI.RadPanel();
            this.lbUseRefreshToken = new Telerik.WinControls.UI.RadLabel();
            this.tsUseRefreshToken = new Telerik.WinControls.UI.RadToggleSwitch();
            this.lbRefreshToken = new Telerik.WinControls.UI.RadLabel();
            this.txRefreshToken = new Telerik.WinControls.UI.RadTextBox();
            this.authenticationInfoPanel = new Telerik.WinControls.UI.RadPanel();
            ((System.ComponentModel.ISupportInitialize)(this.tbHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnRefreshTocken)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbUseRefreshToken)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tsUseRefreshToken)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbRefreshToken)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txRefreshToken)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.authenticationInfoPanel)).BeginInit();
            this.pnRefreshTocken.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbHelp
            // 
            this.tbHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbHelp.IsReadOnly = true;
            this.tbHelp.IsContextMenuEnabled = false;
            this.tbHelp.HyperlinkNavigationMode = Telerik.WinForms.Documents.UI.HyperlinkNavigationMode.Click;
            this.tbHelp.Location = new System.Drawing.Point(300, 3);
            this.tbHelp.Name = "tbHelp";
            this.tbHelp.Size = new System.Drawing.Size(296, 440);
            this.tbHelp.TabIndex = 3;
            this.tbHelp.TabStop = false;
            this.tbHelp.Resize += new System.EventHandler(this.tbHelpResize);
            // 
            // lbUseRefreshToken
            // 
            this.lbUseRefreshToken.Location = new System.Drawing.Point(60, 6);
            this.lbUseRefreshToken.Name = "lbUseRefreshToken";
            this.lbUseRefreshToken.Size = new System.Drawing.Size(220, 18);
            this.lbUseRefreshToken.TabIndex = 1;
            this.lbUseRefreshToken.Text = "Use refresh token";
            this.lbUseRefreshToken.Click += new System.EventHandler(this.LbUseRefreshTokenClick);
            // 
            // tsUseRefreshToken
            // 
            this.tsUseRefreshToken.Location = new System.Drawing.Point(3, 3);
            this.tsUseRefreshToken.Name = "tsUseRefreshToken";
            this.tsUseRefreshToken.Size = new System.Drawing.Size(50, 20);
            this.tsUseRefreshToken.TabIndex = 0;
            this.tsUseRefreshToken.ValueChanged += new System.EventHandler(this.TsUseRefreshTokenValueChanged);
            // 
            // lbRefreshToken
            // 
            this.lbRefreshToken.Location = new System.Drawing.Point(3, 32);
            this.lbRefreshToken.Name = "lbRefreshToken";
            this.lbRefreshToken.Size = new System.Drawing.Size(280, 18);
            this.lbRefreshToken.TabIndex = 2;
            this.lbRefreshToken.Text = "Refresh token:";
            // 
            // txRefreshToken
            // 
            this.txRefreshToken.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txRefreshToken.Enabled = false;
            this.txRefreshToken.Location = new System.Drawing.Point(3, 53);
            this.txRefreshToken.Name = "txRefreshToken";
            this.txRefreshToken.Size = new System.Drawing.Size(284, 20);
            this.txRefreshToken.TabIndex = 3;
            this.txRefreshToken.TextChanged += new System.EventHandler(this.RefreshTokenTextBoxTextChanged);
            // 
            // pnRefreshTocken
            // 
            this.pnRefreshTocken.Controls.Add(this.tsUseRefreshToken);
            this.pnRefreshTocken.Controls.Add(this.lbUseRefreshToken);
            this.pnRefreshTocken.Controls.Add(this.lbRefreshToken);
            this.pnRefreshTocken.Controls.Add(this.txRefreshToken);
            this.pnRefreshTocken.Location = new System.Drawing.Point(3, 3);
            this.pnRefreshTocken.Name = "pnRefreshTocken";
            this.pnRefreshTocken.Size = new System.Drawing.Size(290, 80);
            this.pnRefreshTocken.TabIndex = 0;
            // 
            // authenticationInfoPanel
            // 
            this.authenticationInfoPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.authenticationInfoPanel.Location = new System.Drawing.Point(3, 89);
            this.authenticationInfoPanel.Name = "authenticationInfoPanel";
            this.authenticationInfoPanel.Size = new System.Drawing.Size(290, 354);
            this.authenticationInfoPanel.TabIndex = 1;
            // 
            // GoogleAuthenticationControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.authenticationInfoPanel);
            this.Controls.Add(this.pnRefreshTocken);
            this.Controls.Add(this.tbHelp);
            this.Name = "GoogleAuthenticationControl";
            this.Size = new System.Drawing.Size(599, 451);
            ((System.ComponentModel.ISupportInitialize)(this.tbHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnRefreshTocken)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbUseRefreshToken)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tsUseRefreshToken)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbRefreshToken)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txRefreshToken)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.authenticationInfoPanel)).EndInit();
            this.pnRefreshTocken.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
