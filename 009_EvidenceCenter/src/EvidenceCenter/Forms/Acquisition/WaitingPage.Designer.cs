namespace EvidenceCenter.Forms.Acquisition
{
    partial class WaitingPage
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WaitingPage));
            this.pnlSourceImage = new Telerik.WinControls.UI.RadPanel();
            this.pbCentered = new Telerik.WinControls.UI.RadPanel();
            this.lbErrorMessage = new Telerik.WinControls.UI.RadLabel();
            this.pnWaitingBar = new Telerik.WinControls.UI.RadPanel();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.waitingBarIndicatorElement1 = new Telerik.WinControls.UI.WaitingBarIndicatorElement();
            this.waitingBarIndicatorElement2 = new Telerik.WinControls.UI.WaitingBarIndicatorElement();
            this.lbWaitProgress = new System.Windows.Forms.Label();
            this.manualContentControl1 = new EvidenceCenter.Forms.Acquisition.Mobile.ManualContentControl();
            this.pnDynamicLocation = new Telerik.WinControls.UI.RadPanel();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSourceImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCentered)).BeginInit();
            this.pbCentered.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbErrorMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnWaitingBar)).BeginInit();
            this.pnWaitingBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnDynamicLocation)).BeginInit();
            this.pnDynamicLocation.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSourceImage
            // 
            resources.ApplyResources(this.pnlSourceImage, "pnlSourceImage");
            this.pnlSourceImage.Name = "pnlSourceImage";
            // 
            // pbCentered
            // 
            resources.ApplyResources(this.pbCentered, "pbCentered");
            this.pbCentered.Controls.Add(this.lbErrorMessage);
            this.pbCentered.Controls.Add(this.pnWaitingBar);
            this.pbCentered.Name = "pbCentered";
            this.pbCentered.PanelElement.BackColor = System.Drawing.Color.Transparent;
            this.pbCentered.PanelElement.BackColor2 = System.Drawing.Color.Transparent;
            this.pbCentered.PanelElement.BackColor3 = System.Drawing.Color.Transparent;
            this.pbCentered.PanelElement.BackColor4 = System.Drawing.Color.Transparent;
            this.pbCentered.PanelElement.Border.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            // 
            // lbErrorMessage
            // 
            resources.ApplyResources(this.lbErrorMessage, "lbErrorMessage");
            this.lbErrorMessage.ForeColor = System.Drawing.Color.Maroon;
            this.lbErrorMessage.Name = "lbErrorMessage";
            // 
            // pnWaitingBar
            // 
            this.pnWaitingBar.Controls.Add(this.radWaitingBar1);
            this.pnWaitingBar.Controls.Add(this.lbWaitProgress);
            resources.ApplyResources(this.pnWaitingBar, "pnWaitingBar");
            this.pnWaitingBar.Name = "pnWaitingBar";
            // 
            // radWaitingBar1
            // 
            resources.ApplyResources(this.radWaitingBar1, "radWaitingBar1");
            this.radWaitingBar1.EndColor = System.Drawing.Color.Fuchsia;
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.StartColor = System.Drawing.Color.Yellow;
            this.radWaitingBar1.Text = "radWaitingBar1";
            this.radWaitingBar1.WaitingAnimationFPS = 40;
            this.radWaitingBar1.WaitingIndicatorSize = new System.Drawing.Size(20, 20);
            this.radWaitingBar1.WaitingIndicators.AddRange(new Telerik.WinControls.UI.WaitingBarIndicatorElement[] {
            this.waitingBarIndicatorElement1,
            this.waitingBarIndicatorElement2});
            this.radWaitingBar1.WaitingSpeed = 80;
            this.radWaitingBar1.WaitingStep = 10;
            // 
            // waitingBarIndicatorElement1
            // 
            this.waitingBarIndicatorElement1.BackColor = System.Drawing.Color.Transparent;
            this.waitingBarIndicatorElement1.Name = "waitingBarIndicatorElement1";
            // 
            // waitingBarIndicatorElement2
            // 
            this.waitingBarIndicatorElement2.BackColor = System.Drawing.Color.Red;
            this.waitingBarIndicatorElement2.Name = "waitingBarIndicatorElement2";
            // 
            // lbWaitProgress
            // 
            this.lbWaitProgress.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.lbWaitProgress, "lbWaitProgress");
            this.lbWaitProgress.Name = "lbWaitProgress";
            // 
            // manualContentControl1
            // 
            resources.ApplyResources(this.manualContentControl1, "manualContentControl1");
            this.manualContentControl1.BackColor = System.Drawing.Color.White;
            this.manualContentControl1.Name = "manualContentControl1";
            // 
            // pnDynamicLocation
            // 
            this.pnDynamicLocation.Controls.Add(this.manualContentControl1);
            resources.ApplyResources(this.pnDynamicLocation, "pnDynamicLocation");
            this.pnDynamicLocation.Name = "pnDynamicLocation";
            // 
            // WaitingPage
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnDynamicLocation);
            this.Controls.Add(this.pbCentered);
            this.Controls.Add(this.pnlSourceImage);
            this.Name = "WaitingPage";
            this.Controls.SetChildIndex(this.pnlSourceImage, 0);
            this.Controls.SetChildIndex(this.pbCentered, 0);
            this.Controls.SetChildIndex(this.pnDynamicLocation, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pnlSourceImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCentered)).EndInit();
            this.pbCentered.ResumeLayout(false);
            this.pbCentered.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbErrorMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnWaitingBar)).EndInit();
            this.pnWaitingBar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnDynamicLocation)).EndInit();
            this.pnDynamicLocation.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Telerik.WinControls.UI.RadPanel pnlSourceImage;
        private Telerik.WinControls.UI.RadPanel pbCentered;
        private Telerik.WinControls.UI.RadLabel lbErrorMessage;
        private Telerik.WinControls.UI.RadPanel pnWaitingBar;
        private Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;
        private Telerik.WinControls.UI.WaitingBarIndicatorElement waitingBarIndicatorElement1;
        private Telerik.WinControls.UI.WaitingBarIndicatorElement waitingBarIndicatorElement2;
        private System.Windows.Forms.Label lbWaitProgress;
        private Mobile.ManualContentControl manualContentControl1;
        private Telerik.WinControls.UI.RadPanel pnDynamicLocation;
    }
}
