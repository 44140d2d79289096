/// <summary>
/// Shows the status of a long operation to the user while it runs.
/// </summary>
public interface ILongOperationNotifier
{
    void ShowStatus(string status);

    void ShowStatus(string status, bool showWaitCursor);

    void HideStatus();
}
