namespace System.Threading.Tasks
{
    /// <summary>
    /// The TaskEx helpers of the .NET 4.0 async pack (Microsoft.Bcl.Async), which the code calls;
    /// on .NET 4.5 and later they are members of Task.
    /// </summary>
    public static class TaskEx
    {
        public static Task Delay(int millisecondsDelay)
        {
            return Task.Delay(millisecondsDelay);
        }

        public static Task Delay(int millisecondsDelay, CancellationToken cancellationToken)
        {
            return Task.Delay(millisecondsDelay, cancellationToken);
        }

        public static Task<TResult> FromResult<TResult>(TResult result)
        {
            return Task.FromResult(result);
        }
    }
}
