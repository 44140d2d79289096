namespace BradaLin.Gui
{
    internal partial class RefreshTokenControl
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label refreshTokenLabel;
        private System.Windows.Forms.TextBox refreshTokenTextBox;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RefreshTokenControl));
            this.refreshTokenLabel = new System.Windows.Forms.Label();
            this.refreshTokenTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // refreshTokenLabel
            // 
            resources.ApplyResources(this.refreshTokenLabel, "refreshTokenLabel");
            this.refreshTokenLabel.Name = "refreshTokenLabel";
            // 
            // refreshTokenTextBox
            // 
            resources.ApplyResources(this.refreshTokenTextBox, "refreshTokenTextBox");

            this.refreshTokenTextBox.Name = "refreshTokenTextBox";
            // 
            // RefreshTokenControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.refreshTokenTextBox);
            this.Controls.Add(this.refreshTokenLabel);
            this.Name = "RefreshTokenControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
