/*
 * Makes a mobile device backup by giving the base process task a
 * MobileDeviceImagerProcessInitializer and a MobileDeviceImagerProcessWorker built from the
 * options. Custom data from the worker updates the task status and is passed on to the progress
 * binder. RunTask brackets the run with 0% and 100% progress reports.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Tasks;
using EvidenceCenter.Properties;

namespace EvidenceCenter.Acquisition.MobileImager
{
    internal class CreateMobileDeviceImageTask : BaseProcessTask
    {
        private readonly MobileImagerOptions _options;

        public CreateMobileDeviceImageTask(ITaskProgressPresenter progressProvider, MobileImagerOptions options, ITaskLogger logger = null)
            : base(progressProvider, logger)
        {
            notifyLogMessageAsCustomData = true;
            _options = options;
        }

        public override TaskType TaskType
        {
            get { return TaskType.MobileBackup; }
        }

        public override string TaskName
        {
            get { return string.Format(Terms.CreateMobileDeviceBackupFor, _options.SourceDeviceName); }
        }

        protected override BaseProcessInitializer CreateProcessInitializer()
        {
            return new MobileDeviceImagerProcessInitializer(false);
        }

        protected override BaseApplicationWorker CreateApplicationWorker()
        {
            return new MobileDeviceImagerProcessWorker(_options, TaskName);
        }

        /// <summary>
        /// Status is taken from the data first. Forwarding is skipped when no progress binder is
        /// attached.
        /// </summary>
        protected override void OnCustomDataReady(object sender, object data)
        {
            SetTaskStatusFromCustomData(data);

            if (taskProgressBinder != null)
            {
                taskProgressBinder.FireCustomData(data);
            }
        }

        /// <summary>
        /// Calls taskProgressBinder directly, so it must be set whenever progress is reported,
        /// including the 0% and 100% reports in RunTask.
        /// </summary>
        protected override void FireProgress(string operationName, int percents)
        {
            taskProgressBinder.FireProgress(operationName, percents);
        }

        /// <summary>
        /// Profile updates are ignored for this task type.
        /// </summary>
        protected override void UpdateHandler(IProfile profile)
        {
        }

        /// <summary>
        /// The finally block reports 100% even when the base run throws.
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
