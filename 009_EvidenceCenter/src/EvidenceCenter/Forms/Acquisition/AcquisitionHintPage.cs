/*
 * A wizard page that shows an unlock instruction label and three hint pictures before acquisition
 * starts. Each time the page becomes active it resets the banner text and the wizard buttons, and
 * Next always leads to the acquisition progress page.
 */
using Wizard;

namespace EvidenceCenter.Forms.Acquisition {
	public class AcquisitionHintPage : InternalWizardPage {
		private System.ComponentModel.IContainer components;
		private Telerik.WinControls.UI.RadLabel lbUnlockInstruction;
		private System.Windows.Forms.PictureBox pbHintImage3;
		private System.Windows.Forms.PictureBox pbHintImage2;
		private System.Windows.Forms.PictureBox pbHintImage1;

		public AcquisitionHintPage() {
			InitializeComponent();

			// The wizard finds pages by this name, so it must match the constant other pages pass
			// as NewPage.
			Name = AcquisitionWizard.AcquireHintPageName;
			SetActive += OnPageActivated;
 		}

		public override void OnWizardNext(WizardPageEventArgs e) {
			base.OnWizardNext(e);
			e.NewPage = AcquisitionWizard.AcquireProgressPageName;
		}

		#region Event Handlers

		private void OnPageActivated(object sender, System.ComponentModel.CancelEventArgs e) {
			EvidenceCenter.Helpers.ExceptionHelper.SafeUIHandler(
				delegate {
					UpdateUI();
				}
			);
		}
		#endregion
		#region UI handling

		private void UpdateUI() {
			EnableOkButton();
			Banner.Subtitle = Properties.Terms.UnlockYouDevice;
			Banner.Title = Properties.Terms.PrepareDeviceForAcquisition;
		}

		private void EnableOkButton() {
			SetWizardButtons(WizardButtons.Ok, true, true);
			SetWizardButtons(WizardButtons.Next, false, false);
			// Prev is enabled and shown only when the wizard has a page before this one, so the
			// page also works as a first page.
			bool enablePrevButton = (PreviousPage != null);
			SetWizardButtons(WizardButtons.Prev, enablePrevButton, enablePrevButton);
		}
		#endregion

		#region Dispose & Component Designer generated code

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AcquisitionHintPage));
			this.lbUnlockInstruction = new Telerik.WinControls.UI.RadLabel();
			this.pbHintImage3 = new System.Windows.Forms.PictureBox();
			this.pbHintImage2 = new System.Windows.Forms.PictureBox();
			this.pbHintImage1 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.lbUnlockInstruction)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbHintImage3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbHintImage2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbHintImage1)).BeginInit();
			this.SuspendLayout();
			// lbUnlockInstruction
			resources.ApplyResources(this.lbUnlockInstruction, "lbUnlockInstruction");
			this.lbUnlockInstruction.Name = "lbUnlockInstruction";
			// pbHintImage3
			resources.ApplyResources(this.pbHintImage3, "pbHintImage3");
			this.pbHintImage3.Name = "pbHintImage3";
			this.pbHintImage3.TabStop = false;
			// pbHintImage2
			resources.ApplyResources(this.pbHintImage2, "pbHintImage2");
			this.pbHintImage2.Name = "pbHintImage2";
			this.pbHintImage2.TabStop = false;
			// pbHintImage1
			resources.ApplyResources(this.pbHintImage1, "pbHintImage1");
			this.pbHintImage1.Name = "pbHintImage1";
			this.pbHintImage1.TabStop = false;
			// AcquisitionHintPage
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.pbHintImage1);
			this.Controls.Add(this.pbHintImage2);
			this.Controls.Add(this.pbHintImage3);
			this.Controls.Add(this.lbUnlockInstruction);
			this.Name = "AcquisitionHintPage";
			this.Controls.SetChildIndex(this.lbUnlockInstruction, 0);
			this.Controls.SetChildIndex(this.pbHintImage3, 0);
			this.Controls.SetChildIndex(this.pbHintImage2, 0);
			this.Controls.SetChildIndex(this.pbHintImage1, 0);
			((System.ComponentModel.ISupportInitialize)(this.lbUnlockInstruction)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbHintImage3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbHintImage2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbHintImage1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
