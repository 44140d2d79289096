// Stand-in for the wizard control library (namespace Wizard): the page base class. Pages are found
// by their Name; the sheet calls the On* methods, which pages override.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Wizard
{
    /// <summary>A page of a wizard sheet, with a banner docked at its top.</summary>
    public class InternalWizardPage : UserControl
    {
        public event CancelEventHandler SetActive;
        public event EventHandler<WizardPageEventArgs> WizardNext;
        public event EventHandler<WizardPageEventArgs> WizardBack;
        public event CancelEventHandler QueryCancel;

        public InternalWizardPage()
        {
            Banner = new WizardBanner();
            Controls.Add(Banner);
        }

        public WizardBanner Banner { get; private set; }

        /// <summary>The sheet hosting the page; null until the page is added to one.</summary>
        public IWizard Wizard { get; internal set; }

        /// <summary>The page Back returns to; null on the start page.</summary>
        public InternalWizardPage PreviousPage { get; internal set; }

        /// <summary>Shows or hides a sheet button and enables or disables it.</summary>
        protected void SetWizardButtons(WizardButtons button, bool visible, bool enabled)
        {
            (Wizard as WizardSheet)?.SetWizardButton(button, visible, enabled);
        }

        /// <summary>Called when the page becomes active; Cancel keeps the previous page.</summary>
        public virtual void OnSetActive(CancelEventArgs e)
        {
            SetActive?.Invoke(this, e);
        }

        /// <summary>Called on Next; handlers may set NewPage or Cancel.</summary>
        public virtual void OnWizardNext(WizardPageEventArgs e)
        {
            WizardNext?.Invoke(this, e);
        }

        /// <summary>Called on Back; handlers may set NewPage or Cancel.</summary>
        public virtual void OnWizardBack(WizardPageEventArgs e)
        {
            WizardBack?.Invoke(this, e);
        }

        /// <summary>Called before the wizard closes by Exit or the window's close box; Cancel keeps it open.</summary>
        public virtual void OnQueryCancel(CancelEventArgs e)
        {
            QueryCancel?.Invoke(this, e);
        }

        /// <summary>Called on the active page before any page change; Cancel vetoes the change.</summary>
        public virtual void OnWizardPageChanging(WizardPageEventArgs e)
        {
        }

        /// <summary>Called when the page stops being the active page.</summary>
        public virtual void OnDeactivate()
        {
        }

        /// <summary>Moves on as the Next button does, also when that button is hidden or disabled.</summary>
        public virtual void Next()
        {
            (Wizard as WizardSheet)?.Next();
        }
    }
}
