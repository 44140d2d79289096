/*
 * Puts text on the Windows Forms clipboard; an ExternalException is logged as a trace line and
 * swallowed, while other exceptions propagate.
 */
using System.Runtime.InteropServices;

namespace EvidenceCenter.Base.Helpers
{
    public static class ClipboardHelper
    {
        public static void SetTextSafe(string text)
        {
            try
            {
                System.Windows.Forms.Clipboard.SetText(text);
            }
            catch (ExternalException)
            {
                ApplicationEnvironment.GlobalLog.Trace("Copy to clipboard failed");
            }
        }
    }
}
