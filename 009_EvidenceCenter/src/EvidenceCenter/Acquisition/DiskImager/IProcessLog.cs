namespace EvidenceCenter.Acquisition.DiskImager
{
    /// <summary>
    /// Receives log messages of an imaging process.
    /// </summary>
    public interface IProcessLog
    {
        void LogMessage(string message);
    }
}
