namespace EvidenceCenter.CarverEngine.Analyzers
{
    /// <summary>
    /// Receives reading progress and messages from carvers
    /// </summary>
    public interface ICarverAnalyzer
    {
        /// <summary>
        /// Called before reading starts, and paired with DetachProgressSender.
        /// </summary>
        void AttachProgressSender(IProgressReadingSender progressSender);

        void AttachSender(IMessageSender carver);

        void DetachProgressSender(IProgressReadingSender diskReader);
    }
}
