namespace EvidenceCenter.CarverEngine
{
    /// <summary>
    /// Handles a reading progress notification
    /// </summary>
    public delegate void ProgressReadingHandler(long position, double averageProcessionSpeed);

    /// <summary>
    /// Notifies about reading progress
    /// </summary>
    public interface IProgressReadingSender
    {
        /// <summary>
        /// Raised after each block with the absolute position and the read speed in MiB/s.
        /// </summary>
        event ProgressReadingHandler ProgressSent;
    }
}
