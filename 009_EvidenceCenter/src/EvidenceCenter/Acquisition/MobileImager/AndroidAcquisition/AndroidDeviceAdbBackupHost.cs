/*
 * Runs an ADB backup of one Android device into a file named after its serial number with an .ab
 * extension. RunInternal opens a SplittableFileWriter in the destination path and retries
 * authorization, checking for cancellation, until the device is authorized. It then starts a
 * backup datasource whose events write chunks to the file, report capped progress and publish the
 * backup-started status. Once Start returns and the datasource is disposed, it returns a success
 * result pointing at the output file. The finally block unsubscribes from device events and
 * records a failure when no bytes were written.
 */
using System;
using EvidenceCenter.Base;
using EvidenceCenter.CarverEngine;
using EvidenceCenter.Helpers;
using ElsaTia;
using EvidenceCenter.Acquisition.DiskImager;
using EvidenceCenter.Properties;
using Fennetor.Core.Logging;

namespace EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition {
    class AndroidDeviceAdbBackupHost: AndroidAcquisitionHost {
        int percentsToStopProgress;
        long backupSize;
        SplittableFileWriter fileWriter;

        public AndroidDeviceAdbBackupHost(AndroidDevice androidDevice, MobileImagerOptions options, ITaskHost taskHost, TaskStatusAccumulator statusAccumulator)
            :base (androidDevice, options, taskHost, statusAccumulator){
        }

        protected override AcquisitionResult RunInternal() {
            ITaskLogger logger = taskHost.TaskLogger;

            // The cap keeps reported progress below 100 while data is still arriving, whatever the
            // real size turns out to be.
            percentsToStopProgress = 82 + new Random().Next(1, 5); // random int from 83 up to 86 (87 exclusively)
            // The estimate is only the denominator for progress percentages. For example, CopyApk
            // alone gives 500 MiB + 2 GiB.
            backupSize = AndroidDevice.EstimateBackupSize(options.CopyApk, options.CopySdCard);
            fileWriter = null;
            string destinationFileName = string.Format("{0}.ab", androidDevice.SerialNumber);

            // This is paired with the unsubscribe in finally, so the disconnect handler is active
            // for the whole backup, including failures.
            SubscribeForDeviceEvents(androidDevice);
            try {
                using (fileWriter = new SplittableFileWriter(options.DestinationPath, destinationFileName, 0, DiskImageWriteFormat.Raw, taskHost.Cancellable)) {
                    // AndroidDevice locks on itself internally, and that reentrant lock lets its
                    // calls proceed on this thread.
                    lock (androidDevice) {
                        // Each pass first honours any cancellation request, then retries the
                        // handshake and loads the Android version.
                        while (androidDevice.Authorized == false) {
                            taskHost.Cancellable.ProcessCancel();
                            androidDevice.CheckAuthorization(true, false);
                        }
                        using (AndroidDeviceDatasource androidDeviceDatasource = AndroidDeviceHelper.Backup(androidDevice, options.CopyApk, options.CopySdCard, options.CopySystem)) {
                            logger.LogMessage("Backup file name: {0}", fileWriter.GetOutputFileName());
                            // Device is authorized and is not in backup mode
                            androidDeviceDatasource.ReceivedFirstPacket += AndroidDeviceBackupStarted;
                            androidDeviceDatasource.DataAvailable += DataAvailableHandle;
                            androidDeviceDatasource.ProgressSent += ProgressSentHandle;
                            androidDeviceDatasource.Start();
                        }
                    }
                    
                    string outputFileName = fileWriter.GetOutputFileName();
                    Backup backup = new Backup();
                    backup.Path = outputFileName;
                    backup.Type = BackupType.ADB;
                    var image = new WelrafenImage();
                    image.Backups.Add(backup);
                    return new AcquisitionResult(image, AcquisitionResultStatus.Success);
                }
            } finally {
                UnsubscribeForDeviceEvents(androidDevice);

                if (fileWriter != null) {
                    long bytesWritten = fileWriter.BytesWritten;
                    logger.LogMessage(string.Format("Bytes written: {0}", bytesWritten));
                    // This check also runs after an exception or after a success result has been
                    // built. Any run that wrote zero bytes is recorded as a failure.
                    if (bytesWritten == 0L) {
                        logger.LogMessage("No data has been acquired");
                        statusAccumulator.FailureOccurred();
                    }
                }
            }
        }

        public void DataAvailableHandle(object sender, DataAvailableEventArgs args) {
            // fileWriter is set only inside RunInternal's using block, so the datasource must
            // raise this event before Start returns.
            fileWriter.Write(args);
        }

        public void ProgressSentHandle(long position, double speed) {
            // The integer percentage is capped. For example, position 1073741824 with backupSize
            // 2671771648 gives 107374182400 / 2671771648 = 40. Positions beyond the estimate stay
            // at the 83–86 cap.
            int newProgress = (int)Math.Min(percentsToStopProgress, position * 100 / backupSize);
            taskHost.OnProgress(string.Format(Terms.CopyingDiskAtSpeedXY, androidDevice.SerialNumber, FileSizeHelper.FormatSizeValue(position), FileSizeHelper.FormatSizeValue(backupSize), speed.ToString("0.#")), newProgress);
        }
    }
}
