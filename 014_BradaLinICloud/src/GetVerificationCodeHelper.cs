namespace BradaLin.ICloud
{
    using System;
    using System.Threading.Tasks;

    /// <summary>
    /// Asks the user for a two-factor code (or a trusted device number) through whoever handles
    /// NeedEnterVerificationCode, e.g. a dialog of the main program.
    /// </summary>
    public static class GetVerificationCodeHelper
    {
        /// <summary>
        /// Raised with the Apple ID; the handler calls exactly one of the two callbacks: the first
        /// with the entered text, the second when the user cancels.
        /// </summary>
        public static event Action<string, Action<string>, Action> NeedEnterVerificationCode;

        /// <summary>
        /// Completes with the entered text; is cancelled when the user cancels or nobody handles
        /// the event.
        /// </summary>
        public static Task<string> GetNewVerificationCodeAsync(string appleId)
        {
            var completionSource = new TaskCompletionSource<string>();
            var handler = NeedEnterVerificationCode;
            if (handler == null)
                completionSource.SetCanceled();
            else
                handler(appleId, code => completionSource.TrySetResult(code ?? string.Empty), () => completionSource.TrySetCanceled());
            return completionSource.Task;
        }
    }
}
