namespace EvidenceCenter.Forms
{
    /// <summary>
    /// Whether the program goes on after an error is shown (Recoverable) or ends (Fatal).
    /// </summary>
    public enum ErrorType
    {
        Fatal,
        Recoverable
    }
}
