#region Usings

using System.Windows.Forms;
using EvidenceCenter.Forms;

#endregion

internal sealed class ProtectionHelper
{
    /// <summary>
    /// Gets a value indicating whether the application is in demo mode.
    /// </summary>
    public static bool IsDemoMode
    {
        // Always false, so demo-only paths never run.
        get { return false; }
    }

    /// <summary>
    /// Does nothing; callers can call it without side effects.
    /// </summary>
    public void Start(Form messageBoxParentWindow)
    {
    }
}
