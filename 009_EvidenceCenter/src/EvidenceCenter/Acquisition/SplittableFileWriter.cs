/*
 * Writes acquired image data either as raw DD files or as an E01 image through the EWF library. DD
 * output is split into numbered parts here when a part size is given, while for E01 the same size
 * is handed to the library as its maximum segment size. Output is opened lazily on the first
 * Write, file names come from DiskImagerHelper using the count of finished parts, and Dispose
 * closes whichever output is open. In the split DD path, cancellation is polled between blocks.
 */
using System;
using System.IO;
using Fennetor.IO;
using EvidenceCenter.Acquisition.DiskImager;
using EvidenceCenter.Base;
using EvidenceCenter.CarverEngine;
using Path = Fennetor.IO.Path;

namespace EvidenceCenter.Acquisition
{
    public class SplittableFileWriter : IDisposable
    {
        private readonly string _baseFileName;
        private readonly string _baseFileNameNotExt;

        private readonly ICancelable _cancellable;
        private readonly bool _isPhysical;
        private readonly DiskImageWriteFormat _outImageFormat;
        private readonly string _outDirName;

        private EWF.Handle _ewfHandle;

        private readonly long _splitPartSizeBytes;
        private readonly long _sourceDriveSize;
        private System.IO.Stream _outStream;
        private long _partsWritten;

        private long _bytesWritten;
        private long _bytesWrittenCurrentPart;

        /// <summary>
        /// When the destination has no file-name part, defaultFileName is used; the directory part
        /// is kept either way.
        /// </summary>
        public SplittableFileWriter(string destinationImageFileNameOrPath, string defaultFileName, long splitPartSizeBytes, DiskImageWriteFormat imageFormat, ICancelable cancelable, long sourceDriveSize = 0, bool isPhysical = false)
        {
            _sourceDriveSize = sourceDriveSize;
            _outImageFormat = imageFormat;
            _isPhysical = isPhysical;
            _cancellable = cancelable;
            _splitPartSizeBytes = splitPartSizeBytes;

            _outDirName = Path.GetDirectoryName(destinationImageFileNameOrPath);
            _baseFileName = Path.GetFileName(destinationImageFileNameOrPath);
            if (string.IsNullOrEmpty(_baseFileName))
            {
                _baseFileName = defaultFileName;
            }

            _baseFileNameNotExt = Path.GetFileNameWithoutExtension(_baseFileName);
        }

        public long BytesWritten
        {
            get { return _bytesWritten; }
        }

        public void Write(DataAvailableEventArgs e)
        {
            if (!IsOutputInitialized)
            {
                OpenWriteStream();
            }

            // Example with a 100-byte part size: 90 bytes already in the part and a 25-byte buffer
            // give noBytesLeft 15. So 10 bytes finish the part, a new part opens, and the
            // remaining 15 are written from index 10. A buffer that exactly fills a part does not
            // roll over; the next Write first writes 0 bytes and then opens the new part.
            if (_splitPartSizeBytes > 0 && _outImageFormat == DiskImageWriteFormat.DD) // file splitting enabled, E01 is split by the library
            {
                var bytesRestToWrite = e.BytesRead;
                int startIndex = 0;
                while (bytesRestToWrite > 0)
                {
                    // ProcessCancel runs before and after every block, so a cancellation exception
                    // can leave the current part partly written.
                    _cancellable.ProcessCancel();

                    var noBytesLeft = (int) Math.Max(0, _bytesWrittenCurrentPart + bytesRestToWrite - _splitPartSizeBytes);
                    var bytesToWrite = bytesRestToWrite - noBytesLeft;
                    WriteBlock(e.Data, startIndex, bytesToWrite);

                    _cancellable.ProcessCancel();
                    _bytesWrittenCurrentPart += bytesToWrite;

                    bytesRestToWrite = noBytesLeft;
                    if (noBytesLeft > 0)
                    {
                        _partsWritten++;
                        startIndex += bytesToWrite;
                        _bytesWrittenCurrentPart = 0;
                        OpenNewPartForWrite();
                    }
                }
            }
            else
            {
                WriteBlock(e.Data, 0, e.BytesRead);
            }
        }

        public bool IsOutputInitialized
        {
            // DD counts as initialized once its stream exists, E01 once its handle exists.
            get { return _outImageFormat == DiskImageWriteFormat.DD ? _outStream != null : _ewfHandle != null; }
        }

        private void WriteBlock(byte[] data, int startIndex, int bytesToWrite)
        {
            if (_outImageFormat == DiskImageWriteFormat.DD)
            {
                _outStream.Write(data, startIndex, bytesToWrite);
            }
            else
            {
                // Writes from the start of the buffer; startIndex is not passed, which is only
                // consistent because E01 never takes the split loop (see Write).
                if (-1 == _ewfHandle.WriteBuffer(data, bytesToWrite))
                {
                    throw new Exception("Error writing E01");
                }
            }

            // Totals bytes across all parts in either format.
            _bytesWritten += bytesToWrite;
        }

        /// <summary>
        /// The empty using closes the finished part and tolerates a null stream. The next part's
        /// name is then computed from the already incremented _partsWritten.
        /// </summary>
        private void OpenNewPartForWrite()
        {
            if (_outImageFormat == DiskImageWriteFormat.DD)
            {
                using (_outStream)
                {
                }
                OpenWriteStream();
            }
            // do nothing, process inside ewf dll
        }

        private void OpenWriteStream()
        {
            var outputFileName = GetOutputFileName();
            if (_outImageFormat == DiskImageWriteFormat.DD)
            {
                // FileMode.Create overwrites an existing part, and FileShare.Read lets other
                // readers open it while it is being written.
                _outStream = new System.IO.FileStream(outputFileName, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite, System.IO.FileShare.Read);
            }
            else
            {
                _ewfHandle = new EWF.Handle();
                _ewfHandle.Open(new[] {outputFileName}, EWF.LIBEWF_ACCESS_FLAGS.LIBEWF_ACCESS_FLAG_WRITE);
                // need to set before call write block
                _ewfHandle.SetFormat((byte) 6 /*LIBEWF_FORMAT_ENCASE6*/);
                _ewfHandle.SetCompression(
                    EWF.LIBEWF_COMPRESSION_LEVELS.LIBEWF_COMPRESSION_EMPTY_BLOCK,
                    EWF.LIBEWF_COMPRESSION_FLAGS.LIBEWF_COMPRESSION_FLAG_USE_EMPTY_BLOCK
                );
                // Media size comes from the constructor argument, and the DD split size becomes
                // the library's maximum segment size.
                _ewfHandle.SetMediaSize((ulong)_sourceDriveSize);
                _ewfHandle.SetMaximumSegmentSize((ulong)_splitPartSizeBytes);
                _ewfHandle.SetMediaType((byte) EWF.LIBEWF_MEDIA_TYPES.LIBEWF_MEDIA_TYPE_FIXED);

                // Acquisition software name and version are written as E01 header values.
                _ewfHandle.SetHeaderValue("acquiry_software", BrandManager.AcqusitionToolProductFullName);
                _ewfHandle.SetHeaderValue("acquiry_software_version", BrandManager.ProductVersionWithBuild);

                if (_isPhysical)
                {
                    // The physical media flag is set only when the writer was created for a
                    // physical source.
                    _ewfHandle.SetMediaFlags((byte) EWF.LIBEWF_MEDIA_FLAGS.LIBEWF_MEDIA_FLAG_PHYSICAL);
                }
                    
            }
        }

        /// <summary>
        /// Closes the DD stream through an empty using and the EWF handle with Close then Dispose.
        /// The handle is nulled so a repeated Dispose skips it.
        /// </summary>
        public void Dispose()
        {
            using (_outStream)
            {    
            }
            if (_ewfHandle != null)
            {
                _ewfHandle.Close();
                _ewfHandle.Dispose();
                _ewfHandle = null;
            }
        }

        public string FirstFileName { get; private set; }

        /// <summary>
        /// While no part has been finished, each call also records FirstFileName, so the call made
        /// by the first OpenWriteStream fixes the reported name of the first file.
        /// </summary>
        public string GetOutputFileName()
        {
            string fileName = DiskImagerHelper.GetOutputFileName(_partsWritten, _outDirName,
                _baseFileName, _baseFileNameNotExt, _splitPartSizeBytes, _outImageFormat);
            if (_partsWritten == 0)
            {
                // For E01 the library adds the extension itself, so the reported first file name
                // gets ".E01" appended here.
                FirstFileName = _outImageFormat == DiskImageWriteFormat.DD ? fileName : fileName + DiskImagerHelper.E01Extension;
            }
            return fileName;
        }

        /// <summary>
        /// Applies the constructor's naming rule without creating a writer: the directory plus the
        /// file name stripped of its extension. For example, images\disk.dd gives images\disk, and
        /// a directory-only destination falls back to defaultFileName.
        /// </summary>
        public static string GetDestinationFileNameWithoutExtension(string destinationImageFileNameOrPath, string defaultFileName)
        {
            var outDirName = Path.GetDirectoryName(destinationImageFileNameOrPath);
            var fileName = Path.GetFileName(destinationImageFileNameOrPath);
            if (string.IsNullOrEmpty(fileName))
            {
                fileName = defaultFileName;
            }

            var fileNameNotExt = Path.GetFileNameWithoutExtension(fileName);
            return Path.Combine(outDirName, fileNameNotExt);
        }
    }
}
