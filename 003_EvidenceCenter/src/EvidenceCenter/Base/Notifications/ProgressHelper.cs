/*
 * Sends a progress update only when a presenter is given, so callers may pass null.
 */
namespace EvidenceCenter.Base.Notifications
{
    public static class ProgressHelper
    {
        public static void TryUpdateProgressSafe(IProgressPresenter progressPresenter, string operation, int percents)
        {
            if (progressPresenter != null)
            { progressPresenter.UpdateProgress(operation, percents); }
        }
    }
}
