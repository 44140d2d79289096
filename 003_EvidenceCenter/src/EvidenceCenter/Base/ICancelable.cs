using System.Threading;

namespace EvidenceCenter.Base
{
    /// <summary>
    /// Long operation that can be stopped on request.
    /// </summary>
    public interface ICancelable
    {
        /// <summary>
        /// This function will set the cancelation, and will return a manual reset
        /// event which will identify that the cancelation process has finished.
        /// </summary>
        ManualResetEvent RequestCancel();

        /// <summary>
        /// This function identifies the persentage of cancel that you wish to do
        /// After we send it to the canelation we sets an autoResetEvent and by
        /// that we know that the cancelation has done
        /// </summary>
        void ProcessCancel();
    }
}
