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
        /// Cancels the token; the handle returned is set once a worker polling ProcessCancel stops
        /// on it.
        /// </summary>
        public ManualResetEvent RequestCancel()
        {
            tokenSource.Cancel();
            return waitHandle;
        }

        public void ProcessCancel()
        {
            // Translates a requested cancellation into CancelRequestedException for callers that
            // poll here.
            if (tokenSource.Token.IsCancellationRequested)
            {
                waitHandle.Set();
                throw new CancelRequestedException();
            }
        }
    }
}
