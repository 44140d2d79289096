/*
 * Contract for a worker run inside the client process: Run does the work, events report progress,
 * data and profile updates, and Finalize receives the ended task's status.
 */
using System;
using System.Threading.Tasks;
using Fennetor.IO;
using EvidenceCenter.Base;

namespace EvidenceCenter.ApplicationClient
{
    public interface IApplicationWorker : ICancelable, IDisposable
    {
        void Run();

        event OnProgress ProgressInfo;
        event OnData CustomDataReady;
        event OnUpdate Update;

        bool CloseProcessOnComplete { get; }

        ITaskLogger TaskLogger { get; set; }

        IProcessInitializable ProcessContext { get; set; }

        string TaskName { get; }

        void Finalize(System.Threading.Tasks.TaskStatus status);
    }
}
