using System;
using System.Linq;
using System.Security.Cryptography;
using Fennetor.IO;
using Fennetor.IO.Driver.Interface;
using EvidenceCenter.Acquisition.DiskImager;
using EvidenceCenter.Base;
using EvidenceCenter.CarverEngine;
using EvidenceCenter.CarverEngine.Data;
using EvidenceCenter.Helpers;
using EvidenceCenter.Properties;
using EvidenceCenter.Tasks;
using ProtoBuf;

namespace EvidenceCenter.Acquisition
{
    /// <summary>
    /// Runs in the worker process: copies the source disk into a Raw (optionally split) or E01
    /// image, hashes the data read and, when asked, verifies the image by reading it back. Lives
    /// in EvidenceCenter.Acquisition, which BaseApplicationWorker's ProtoInclude sees.
    /// </summary>
    [ProtoContract]
    public class DiskImagerProcessWorker : BaseApplicationWorker, IProcessLog
    {
        /// <summary>
        /// The options reach the worker process through protobuf. Tag 1 has to stay the same on
        /// both sides.
        /// </summary>
        [ProtoMember(1, Name = "Options")]
        private readonly DiskImagerProcessOptions _options;

        private Speedometer _speedometer;

        /// <summary>
        /// Needed to deserialize the worker in the worker process.
        /// </summary>
        public DiskImagerProcessWorker()
        {
        }

        public DiskImagerProcessWorker(DiskImagerProcessOptions options, string name)
        {
            _options = options;
            TaskName = name;
        }

        protected override void RunInternal()
        {
            // Each run records exactly one success or one failure.
            StatusAccumulator.Reset();
            if (CreateImage())
            {
                StatusAccumulator.SuccessItem();
            }
            else
            {
                StatusAccumulator.FailureOccurred();
            }
        }

        /// <summary>
        /// Device path ImageHandle opens for the chosen source: the \\.\PHYSICALDRIVEn name as it
        /// is, a drive letter such as "C:\" as the volume device \\.\C:.
        /// </summary>
        private static string GetSourceDevicePath(DiskImagerProcessOptions options)
        {
            string name = options.SourceDiskName ?? string.Empty;
            // The length check guards the Substring. For example, "D:\" becomes \\.\D:. Physical
            // disk names, and names without a colon in position 1, are returned unchanged.
            if (!options.IsPhysicalDisk && name.Length >= 2 && name[1] == ':')
            {
                return @"\\.\" + name.Substring(0, 2);
            }
            return name;
        }

        private bool CreateImage()
        {
            string sourcePath = GetSourceDevicePath(_options);
            long splitPartSizeBytes = DiskImagerHelper.GetSplitPartSizeBytes(_options);

            TaskLogger.LogMessage(Terms.DiskImagerDeviceInformation);
            TaskLogger.LogMessage("{0}: {1}", Terms.DiskImagerPath, sourcePath);

            using (var imageHandle = new ImageHandle(sourcePath))
            {
                if (!imageHandle.Open())
                {
                    TaskLogger.LogError(string.Format(Terms.DiskImagerCantOpenDiskX, sourcePath));
                    return false;
                }

                long sourceSize = imageHandle.Size();
                TaskLogger.LogMessage("{0}: {1}", Terms.SizeInBytes, sourceSize);
                TaskLogger.LogMessage(Terms.DiskImagerImageInformation);
                TaskLogger.LogMessage("{0}: {1}", Terms.DiskImagerPath, DiskImagerHelper.GetOutputFileName(_options));
                TaskLogger.LogMessage("{0}: {1}", Terms.DiskImagerImageFormat, _options.ImageFormat);
                TaskLogger.LogMessage("{0}: {1}", Terms.DiskImagerImageSegmentSize, splitPartSizeBytes);

                byte[][] sourceHashes;
                string firstFileName;
                Exception writeError = null;
                using (var writer = new SplittableFileWriter(_options.DestinationImageFilePath, DiskImagerHelper.DefaultImageFileName,
                    splitPartSizeBytes, _options.ImageFormat, this, sourceSize, _options.IsPhysicalDisk))
                {
                    var hashAlgorithms = CreateHashAlgorithms(_options.HashType);
                    var dataSource = new DataSource(imageHandle, this, TaskLogger);
                    dataSource.DataAvailable += (sender, e) =>
                    {
                        // After a write error, later chunks are neither written nor hashed.
                        if (e.BytesRead <= 0 || writeError != null)
                        {
                            return;
                        }
                        try
                        {
                            writer.Write(e);
                        }
                        catch (Exception ex)
                        {
                            // A cancellation is rethrown without being recorded. Any other write
                            // failure is kept in writeError, so the checks after Start return
                            // false.
                            if (ex is CancelRequestedException)
                            {
                                throw;
                            }
                            writeError = ex;
                            throw;
                        }
                        // Hashing happens only after a successful write, so the hashes cover
                        // exactly the bytes written.
                        foreach (var hashAlgorithm in hashAlgorithms)
                        {
                            hashAlgorithm.TransformBlock(e.Data, 0, e.BytesRead, null, 0);
                        }
                    };
                    // The speed reported by the data source is ignored. _speedometer computes its
                    // own average from the positions.
                    dataSource.ProgressSent += (position, speed) => ReportCopyProgress(position, sourceSize);

                    _speedometer = new Speedometer(10, TimeSpan.FromSeconds(1));
                    bool started;
                    // The data source is disposed even when Start throws.
                    try
                    {
                        started = dataSource.Start();
                    }
                    finally
                    {
                        dataSource.Dispose();
                    }
                    if (!started)
                    {
                        TaskLogger.LogError(Terms.DiskImagerCantOpenDatasource);
                        return false;
                    }
                    if (writeError != null)
                    {
                        return false;
                    }

                    // The data source stops at the first failed read, so a short image means the
                    // source could not be read past that point.
                    if (writer.BytesWritten < sourceSize)
                    {
                        TaskLogger.LogError(string.Format(Terms.DiskImagerReadErrorXY, writer.BytesWritten, sourcePath));
                        return false;
                    }

                    // Hashes and the first file name are taken while the writer is still open.
                    sourceHashes = FinishHashes(hashAlgorithms);
                    firstFileName = writer.FirstFileName;
                }

                TaskLogger.LogMessage(string.Format(Terms.DiskImagerImageCreatedX, firstFileName));
                LogHashes(sourceHashes);

                // With HashType None there is nothing to compare, so verification is skipped.
                if (_options.HashAndVerifyOutput && _options.HashType != HashAlgorithmType.None)
                {
                    // Runs after the writer has been disposed, so the image is read back from the
                    // finished files.
                    return VerifyImage(firstFileName, sourceHashes);
                }
                return true;
            }
        }

        /// <summary>
        /// Reads the written image back and compares its hashes with the hashes of the source.
        /// </summary>
        internal bool VerifyImage(string firstFileName, byte[][] sourceHashes)
        {
            TaskLogger.LogMessage(Terms.DiskImagerVerificationStarted);
            using (var imageHandle = new ImageHandle(firstFileName))
            {
                if (!imageHandle.Open())
                {
                    TaskLogger.LogError(string.Format(Terms.DiskImagerCantOpenDiskImageForVerificationX, firstFileName));
                    return false;
                }

                long imageSize = imageHandle.Size();
                var hashAlgorithms = CreateHashAlgorithms(_options.HashType);
                var dataSource = new DataSource(imageHandle, this, TaskLogger);
                dataSource.DataAvailable += (sender, e) =>
                {
                    foreach (var hashAlgorithm in hashAlgorithms)
                    {
                        hashAlgorithm.TransformBlock(e.Data, 0, e.BytesRead, null, 0);
                    }
                };
                dataSource.ProgressSent += (position, speed) => FireProgress(Terms.DiskImagerVerificationStarted, GetPercents(position, imageSize));
                try
                {
                    if (!dataSource.Start())
                    {
                        TaskLogger.LogError(string.Format(Terms.DiskImagerCantOpenDiskImageForVerificationX, firstFileName));
                        return false;
                    }
                }
                finally
                {
                    dataSource.Dispose();
                }

                var imageHashes = FinishHashes(hashAlgorithms);
                // Both hash arrays come from CreateHashAlgorithms with the same HashType, so index
                // i holds the same algorithm in each.
                for (int i = 0; i < imageHashes.Length; i++)
                {
                    if (!imageHashes[i].SequenceEqual(sourceHashes[i]))
                    {
                        // Logged as source hash, then image hash.
                        TaskLogger.LogError("{0}: {1} {2}", Terms.HashDoesntMatch, ToHex(sourceHashes[i]), ToHex(imageHashes[i]));
                        return false;
                    }
                }
                TaskLogger.LogMessage(Terms.DiskImagerImageVerificationCompleted);
                return true;
            }
        }

        private void ReportCopyProgress(long position, long sourceSize)
        {
            _speedometer.CommitRecord(position);
            string message = string.Format(Terms.CopyingDiskAtSpeedXY, _options.SourceDiskName,
                FileSizeHelper.FormatSizeValue(position), FileSizeHelper.FormatSizeValue(sourceSize),
                (_speedometer.AverageSpeed / (1024 * 1024)).ToString("0.#"));
            FireProgress(message, GetPercents(position, sourceSize));
        }

        private static int GetPercents(long position, long size)
        {
            // Example: position 512 of 2048 gives 25. An overshooting position is capped at 100,
            // and a size of zero gives 0.
            return size > 0 ? (int) Math.Min(100, position * 100 / size) : 0;
        }

        /// <summary>
        /// MD5 first, then SHA1, as the hash type asks.
        /// </summary>
        private static HashAlgorithm[] CreateHashAlgorithms(HashAlgorithmType hashType)
        {
            switch (hashType)
            {
                case HashAlgorithmType.Md5:
                    return new HashAlgorithm[] { MD5.Create() };
                case HashAlgorithmType.Sha1:
                    return new HashAlgorithm[] { SHA1.Create() };
                case HashAlgorithmType.Md5AndSha1:
                    return new HashAlgorithm[] { MD5.Create(), SHA1.Create() };
                // Covers None and any unknown type: nothing is hashed and nothing is verified.
                default:
                    return new HashAlgorithm[0];
            }
        }

        private static byte[][] FinishHashes(HashAlgorithm[] hashAlgorithms)
        {
            return hashAlgorithms.Select(hashAlgorithm =>
            {
                using (hashAlgorithm)
                {
                    // Closes each hash after all the TransformBlock calls. Hash is read only after
                    // this, before the algorithm is disposed.
                    hashAlgorithm.TransformFinalBlock(new byte[0], 0, 0);
                    return hashAlgorithm.Hash;
                }
            }).ToArray();
        }

        private void LogHashes(byte[][] hashes)
        {
            // Matches the MD5-then-SHA1 order of CreateHashAlgorithms. A lone MD5 hash takes the
            // first name, and a lone SHA1 hash gets its own array.
            var names = _options.HashType == HashAlgorithmType.Sha1 ? new[] { Terms.Sha1 } : new[] { Terms.Md5, Terms.Sha1 };
            for (int i = 0; i < hashes.Length; i++)
            {
                TaskLogger.LogMessage("{0}: {1}", names[i], ToHex(hashes[i]));
            }
        }

        private static string ToHex(byte[] hash)
        {
            // Example: bytes AB 01 become "ab01".
            return BitConverter.ToString(hash).Replace("-", string.Empty).ToLowerInvariant();
        }

        public void LogMessage(string message)
        {
            // Null or whitespace-only messages are not logged.
            if (message == null || message.Trim().Length == 0)
            {
                return;
            }
            TaskLogger.LogMessage(message);
        }
    }
}
