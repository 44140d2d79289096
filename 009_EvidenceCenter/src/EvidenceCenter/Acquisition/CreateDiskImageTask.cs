using EvidenceCenter.Acquisition.DiskImager;
using EvidenceCenter.Base;
using EvidenceCenter.Properties;
using EvidenceCenter.Tasks;

namespace EvidenceCenter.Acquisition
{
    /// <summary>
    /// Images a disk in a separate worker process and forwards its progress and status.
    /// </summary>
    internal class CreateDiskImageTask : BaseProcessTask
    {
        private readonly DiskImagerProcessOptions _options;

        public CreateDiskImageTask(ITaskProgressPresenter progressProvider, DiskImagerProcessOptions options, ITaskLogger logger = null)
            : base(progressProvider, logger)
        {
            _options = options;
        }

        public override TaskType TaskType
        {
            get { return TaskType.SimpleTask; }
        }

        public override string TaskName
        {
            get { return string.Format(Terms.CreatingDiskImagerForX, _options.SourceDiskName); }
        }

        protected override BaseProcessInitializer CreateProcessInitializer()
        {
            return new DiskImagerProcessInitializer(false);
        }

        protected override BaseApplicationWorker CreateApplicationWorker()
        {
            return new DiskImagerProcessWorker(_options, TaskName);
        }

        protected override void OnCustomDataReady(object sender, object data)
        {
            // The worker's final status arrives as custom data.
            SetTaskStatusFromCustomData(data);

            // Without a progress binder, custom data and progress are dropped and the task still
            // runs.
            if (taskProgressBinder != null)
            {
                taskProgressBinder.FireCustomData(data);
            }
        }

        protected override void FireProgress(string operationName, int percents)
        {
            if (taskProgressBinder != null)
            {
                taskProgressBinder.FireProgress(operationName, percents);
            }
        }

        protected override void UpdateHandler(IProfile profile)
        {
        }

        /// <summary>
        /// The finally block always reports 100 percent, even when base.RunTask throws. The 0
        /// report before it resets the display for this run.
        /// </summary>
        protected override void RunTask()
        {
            try
            {
                FireProgress(TaskName, 0);
                base.RunTask();
            }
            finally
            {
                FireProgress(TaskName, 100);
            }
        }
    }
}
