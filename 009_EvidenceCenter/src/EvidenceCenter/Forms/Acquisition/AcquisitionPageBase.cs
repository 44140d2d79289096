/*
 * Common base for acquisition pages that shows an Exit button on every page except the start page
 * and finds the owning AcquisitionWizard.
 */
using Wizard;

namespace EvidenceCenter.Forms.Acquisition
{
	class AcquisitionPageBase : InternalWizardPage
	{
		protected virtual void EnableOkButton() {
			bool enableExitButton = !Wizard.IsStartPage(this);
			SetWizardButtons(WizardButtons.Exit, enableExitButton, enableExitButton);
			AcquisitionWizard aw = AcquisitionWizard;
			if (aw != null) {
				aw.SetExitButtonText();
			}
		}

		protected AcquisitionWizard AcquisitionWizard {
			get {
				IWizard w = Wizard;
				// Falls back to the host form when the wizard object is not itself an
				// AcquisitionWizard.
				return w == null ? null : ((w as AcquisitionWizard) ?? (w.GetForm() as AcquisitionWizard));
			}
		}

		protected AcquisitionWizardOptions AcquisitionOptions {
			get { return AcquisitionWizard.AcquisitionOptions; }
		}
	}
}
