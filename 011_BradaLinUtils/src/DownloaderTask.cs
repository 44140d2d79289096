using System.Threading.Tasks;

namespace BradaLin
{
    /// <summary>
    /// A task that needs no input.
    /// </summary>
    public abstract class DownloaderTask<TResult> : AbstractTask
    {
        protected abstract Task<TResult> DoRun();

        public Task<TResult> Run()
        {
            return RunCore(DoRun);
        }
    }

    /// <summary>
    /// A task that works on an input, e.g. an authenticated service or the result of an earlier task.
    /// </summary>
    public abstract class DownloaderTask<TInput, TResult> : AbstractTask
    {
        protected abstract Task<TResult> DoRun(TInput input);

        public Task<TResult> Run(TInput input)
        {
            return RunCore(() => DoRun(input));
        }
    }
}
