using System.Threading;
using EvidenceCenter.Base;

namespace EvidenceCenter.Acquisition
{ 
    /// <summary>
    /// Adapts a CancellationTokenSource to ICancelable; cancellation state is read from the token.
    /// </summary>
    public class TokenBasedCancellation : ICancelable
    {
        private readonly CancellationTokenSource tokenSource;
        private readonly ManualResetEvent waitHandle = new ManualResetEvent(false);

        public TokenBasedCancellation(CancellationTokenSource tokenSource)
        {
            this.tokenSource = tokenSource;
        }

        /// <summary>
        /// Throws OperationCanceledException if cancellation was already requested; the handle
        /// returned is never set inside this class.
        /// </summary>
        public ManualResetEvent RequestCancel()
        {
            tokenSource.Token.ThrowIfCancellationRequested();
            return waitHandle;
        }

        public void ProcessCancel()
        {
            // Translates a requested cancellation into CancelRequestedException for callers that
            // poll here.
            if (tokenSource.Token.IsCancellationRequested)
            {
                throw new CancelRequestedException();
            }
        }
    }
}
