/*
 * Base for one Android acquisition run. The constructor stores the device, options, task host and
 * status accumulator, and rejects a null device. Run stamps the start time, traces the device
 * details when tracing is on, and then hands off to the subclass's RunInternal. A device
 * disconnect logs an error and requests cancellation of the task. Subclasses call
 * AndroidDeviceBackupStarted to publish an in-progress backup status through the task host.
 */
using System;
using EvidenceCenter.Base;
using FennetorHelpers;
using EvidenceCenter.Helpers;
using Fennetor.Core.Logging;
using EvidenceCenter.Properties;

namespace EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition {
    public abstract class AndroidAcquisitionHost : AndroidDeviceStatusObserver {
        protected readonly AndroidDevice androidDevice;
        protected readonly MobileImagerOptions options;
        protected readonly ITaskHost taskHost;
        
        protected readonly TaskStatusAccumulator statusAccumulator;

        protected DateTime startTime;

        protected AndroidAcquisitionHost(AndroidDevice androidDevice, MobileImagerOptions options, ITaskHost taskHost, TaskStatusAccumulator statusAccumulator) {
            // Only the device is checked, but the exception message reads
            // options.SourceDeviceName, so options must be non-null before this check can report
            // anything.
            if (androidDevice == null) {
                throw new NullReferenceException(String.Format("Android device with serial number {0} had not found", options.SourceDeviceName));
            }
            this.statusAccumulator = statusAccumulator;
            this.androidDevice = androidDevice;
            this.options = options;
            this.taskHost = taskHost;
        }

        public AcquisitionResult Run() {
            // This is local time, overwritten on every Run and set before RunInternal starts.
            startTime = DateTime.Now;
            // The guard matters beyond cost: reading androidDevice.AndroidVersion can connect to
            // the device and run a shell command when the version is not cached yet.
            if (taskHost.TaskLogger.IsTraceEnabled) {
                taskHost.TaskLogger.Trace("Started to backup android device using {0}:", GetType().Name);
                taskHost.TaskLogger.Trace("Serial number: {0}", androidDevice.SerialNumber);
                taskHost.TaskLogger.Trace("Android version: {0}", androidDevice.AndroidVersion);
                taskHost.TaskLogger.Trace("Vendor name: {0}", androidDevice.VendorName);
                taskHost.TaskLogger.Trace("Product name: {0}", androidDevice.ProductName);
            }
            return RunInternal();
        }

        protected abstract AcquisitionResult RunInternal();

        protected override void AndroidDeviceDisconnect(AndroidDevice obj) {
            taskHost.TaskLogger.LogError("Android device was disconnected during backup");
            // This only requests cancellation. It neither throws nor closes the device, so the
            // running backup stops only where it checks the cancellable.
            taskHost.Cancellable.RequestCancel();
        }

        protected void AndroidDeviceBackupStarted() {
            taskHost.OnCustomDataReady("DeviceBackupStatus", new DeviceBackupStatus(DeviceBackupStatusValue.InProgress));
        }

    }
}
