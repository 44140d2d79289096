/*
 * Provides a default authentication control for cloud acquisition: it reports itself valid,
 * Authenticate returns true at once, and the settings, fill and cancel calls do nothing, so a
 * derived control overrides only what it needs. A derived control calls FireValidChanged to raise
 * ValidationStateChanged with itself as sender.
 */
using System;
using System.Windows.Forms;

namespace EvidenceCenter.Forms.Acquisition.Cloud
{
    class BaseAuthenticationControl : UserControl, EvidenceCenter.Acquisition.CloudImager.IAuthenticationControl
    {
        public BaseAuthenticationControl()
        {
        }

        public event EventHandler ValidationStateChanged;

        protected void FireValidChanged()
        {
            if (ValidationStateChanged != null)
                ValidationStateChanged(this, new EventArgs());
        }

        public virtual bool IsValid
        {
            get { return true; }
        }

        public virtual void UpdateSettings(EvidenceCenter.Acquisition.CloudImager.ProtocolSettings settings) { }

        public virtual bool Authenticate()
        {
            return true;
        }

        public virtual void CancelAuthentication(){}

        public virtual void Fill(EvidenceCenter.Acquisition.CloudImager.ProtocolSettings protocolSettings){}
    }
}
