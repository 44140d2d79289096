using System;

namespace EvidenceCenter.Base
{
  
  
  /// <summary>
  /// This class used to call standard System.OperationCanceledException.
  /// But this exception is called by some windows parts to notify they used our stream object and interrupted streaming.
  /// And we are stopping our operation erroneously.
  /// </summary>
  public sealed class CancelRequestedException : Exception
  {
    /// <summary>
    /// Used instead of OperationCanceledException so a cancel from our code is not confused with
    /// one raised by other components that read our streams.
    /// </summary>
    public CancelRequestedException()
    {
    }
  }
}
