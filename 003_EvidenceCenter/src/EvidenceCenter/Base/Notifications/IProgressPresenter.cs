/*
 * Shows progress for each named operation, reads it back by name, and resets it.
 */
namespace EvidenceCenter.Base.Notifications
{
  public interface IProgressPresenter
  {
    void UpdateProgress(string operation, int percentsCompleted);

    void ResetProgress();

    int GetCurrentProgress(string operation);
  }
}
