namespace EvidenceCenter.Acquisition.MobileImager
{
    /// <summary>
    /// Takes the text messages a worker process reports about its own run.
    /// </summary>
    public interface IProcessLog
    {
        void LogMessage(string message);
    }
}
