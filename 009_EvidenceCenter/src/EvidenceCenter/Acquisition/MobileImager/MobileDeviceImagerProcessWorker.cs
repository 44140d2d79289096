/*
 * Protobuf-serializable worker that performs a mobile device backup. It looks up the device by
 * serial number through a MobileDeviceDispatcher, retrying for a while, then asks the dispatcher
 * to back it up. It passes itself as the task host and StatusAccumulator for the outcome. Progress
 * and custom data from the backup come back through OnProgress and OnCustomDataReady and are
 * forwarded to the base class, and Cancellable exposes the worker as its own cancellation source.
 */
using System;
using System.Threading;
using EvidenceCenter.Acquisition.DiskImager;
using EvidenceCenter.Base;
using EvidenceCenter.CarverEngine;
using EvidenceCenter.Tasks;
using ProtoBuf;
using EvidenceCenter.Helpers;

namespace EvidenceCenter.Acquisition.MobileImager
{
    [ProtoContract]
    public class MobileDeviceImagerProcessWorker : BaseApplicationWorker, IProcessLog, ITaskHost
    {
        const int _cfgFindDeviceTryCount = 20;
        const int _cfgFindDevicePeriodMs = 2000;
        /// <summary>
        /// Next(1, 5) excludes its upper bound, so the value falls between 83 and 86, with the
        /// generator seeded by the current second.
        /// </summary>
        int _cfgPercentsToStopProgress = 82 + new Random(DateTime.Now.Second).Next(1, 5);

        /// <summary>
        /// Only the options are a protobuf member; the parameterless constructor leaves them unset
        /// for deserialization to fill.
        /// </summary>
        [ProtoMember(1, Name = "Options")]
        private readonly MobileImagerOptions _options;
        private const string _defaultImageFileName = "mobiledevice.ab";
        private DateTime _startTime;
        private long _sourceTotalBytes;
        private SplittableFileWriter _fileWriter;

        public MobileDeviceImagerProcessWorker()
        { }

        public MobileDeviceImagerProcessWorker(MobileImagerOptions options, string name)
        {
            _options = options;
            TaskName = name;
        }

        protected override void RunInternal()
        {
            LocalizationHelper.SetThreadCulture();

            // Status and progress binding are reset at the start of each run.
            StatusAccumulator.Reset();
            TaskProgressBinder = new TaskProgressBinder(this, null);

            _startTime = DateTime.Now;

            TaskLogger.LogMessage(string.Format(MobileImagerTerms.ConnectingToDeviceX, _options.SourceDeviceName));

            using (var dispatcher = new MobileDeviceDispatcher(this, _options.DeviceType, false, false))
            {
                MobileDevice device = null;
                // Up to 20 lookups 2 seconds apart, with cancellation checked after each lookup
                // and after each pause. A device that never appears ends the loop after about 40
                // seconds.
                for (int triesLeft = _cfgFindDeviceTryCount; device == null && triesLeft > 0; triesLeft--)
                {
                    device = dispatcher.GetDeviceBySerialNumber(_options.SourceDeviceName);
                    ProcessCancel();
                    if (device == null)
                    {
                        Thread.Sleep(_cfgFindDevicePeriodMs);
                        // For Android devices, a replug notice is sent on each failed try once
                        // fewer than 13 tries remain. That is from the ninth failed try onward,
                        // about 18 seconds in.
                        if (triesLeft < 13 && _options.DeviceType == DeviceType.AndroidDevice)
                        {
                            OnCustomDataReady(DeviceBackupStatus.MessageType, new DeviceBackupStatus(DeviceBackupStatusValue.NeedToReplugDevice));
                        }
                    }
                    ProcessCancel();
                }

                // A missing device is reported as a failure through StatusAccumulator and ends the
                // run without an exception.
                if (device == null)
                {
                    TaskLogger.LogError(string.Format(MobileImagerTerms.DeviceNotFoundX, _options.SourceDeviceName));
                    StatusAccumulator.FailureOccurred();
                    return;
                }

                TaskLogger.LogMessage(MobileImagerTerms.ConnectionToDeviceOK);
                dispatcher.BackupDevice(device, _options, this, StatusAccumulator);
            }
        }

        /// <summary>
        /// no need to output information about the progress in %, use Carver Statistics instead
        /// </summary>
        public void LogMessage(string message)
        {
            if (message == null || message.Trim().Length == 0)
            {
                return;
            }
        }

        public EvidenceCenter.Base.ICancelable Cancellable
        {
            // The worker serves as its own cancellation object for the dispatcher and backup code
            // it hosts.
            get { return this; }
        }

        public void OnProgress(string message, int progressPercents)
        {
            FireProgress(message, progressPercents);
        }

        /// <summary>
        /// The key is ignored; only the data goes to FireCustomData.
        /// </summary>
        public void OnCustomDataReady(string key, object data)
        {
            FireCustomData(data);
        }
    }
}
