/*
 * Immutable event data for one progress report: the reporting AbstractTask, a free-text info
 * string and an integer progress value, stored without range checks.
 */
using System;
using System.Threading.Tasks;

namespace BradaLin.Utils
{
    public sealed class ProgressChangedEventArgs : EventArgs
    {
        public ProgressChangedEventArgs(AbstractTask task, string info, int progress)
        {
            Task = task;
            Progress = progress;
            Info = info;
        }

        public AbstractTask Task { get; }

        public string Info { get; }

        public int Progress { get;  }
    }
}
