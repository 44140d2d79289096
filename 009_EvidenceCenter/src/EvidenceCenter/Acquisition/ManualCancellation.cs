/*
 * Flag-based cancellation: RequestCancel marks the instance and returns no wait handle, and the
 * next ProcessCancel throws an exception built by the supplied factory. None is one shared static
 * instance, so a cancel requested on it affects every user of None.
 */
using System;
using System.Threading;
using EvidenceCenter.Base;

namespace EvidenceCenter.Acquisition
{
    internal class ManualCancellation : ICancelable
    {
        private static readonly ManualCancellation none = new ManualCancellation(() => new CancelRequestedException());
        private readonly Func<Exception> exceptionConstuctor;

        private bool cancel;

        public ManualCancellation(Func<Exception> exceptionConstuctor)
        {
            this.exceptionConstuctor = exceptionConstuctor;
        }

        public ManualResetEvent RequestCancel()
        {
            cancel = true;
            return null;
        }

        public void ProcessCancel()
        {
            if (cancel)
            {
                // The factory is called twice: once to test for null and once for the exception
                // actually thrown. A null result leads to a NullReferenceException instead.
                if (exceptionConstuctor() != null)
                    throw exceptionConstuctor();
                throw new NullReferenceException();
            }
        }

        public static ManualCancellation None
        {
            get { return none; }
        }
    }
}
