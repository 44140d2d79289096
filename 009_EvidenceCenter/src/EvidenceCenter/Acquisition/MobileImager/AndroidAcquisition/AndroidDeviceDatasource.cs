/*
 * Takes a device backup stream from an ADB connection and passes it to DataAvailable subscribers,
 * mostly as buffered chunks of up to 1 MiB. The constructor opens the connection. Start then reads
 * packets until the stream closes and copies them into one reusable buffer. The buffer goes to
 * subscribers whenever it fills, and once more at the end for any remainder. A very large packet
 * is sent on its own right after a flush, so byte order is kept, and every emitted chunk is
 * followed by a ProgressSent call.
 */
using System;
using EvidenceCenter.CarverEngine;
using EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.AdbMessages;
using EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.Sync;

namespace EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition
{
    public class AndroidDeviceDatasource : IDataSourceProvider, IProgressReadingSender, IDisposable
    {
        private const int _cfgBufferSize = 1024 * 1024;

        public event EventHandler<DataAvailableEventArgs> DataAvailable;

        /// <summary>
        /// These two events start with empty handlers so they can be raised without a null check.
        /// DataAvailable has none, so ThrowDataAvailable checks it.
        /// </summary>
        public event ProgressReadingHandler ProgressSent = (b, d) => {};

        public event Action ReceivedFirstPacket = () => { };

        private long _bytesReceived;
        private readonly AdbConnection connection;
        private DateTime _startTime;
        private long _packetsReceived;
        private byte[] _inputBuffer;
        private int _inputBufferWritePosition;

        private readonly Speedometer speedometer = new Speedometer(3, TimeSpan.FromMilliseconds(1000));

        public AndroidDeviceDatasource(AndroidDevice androidDevice, string startBackupCommand)
        {
            connection = AdbMessages.OpenMessage.OpenConnectionForce(androidDevice, startBackupCommand, 3);
            if (connection == null)
                throw new NullReferenceException("Connection is null");
        }

        public void Dispose()
        {
            connection.Dispose();
        }

        public bool Start()
        {
            _bytesReceived = 0;
            ProgressSent(0, 0);

            speedometer.Reset();

            _inputBuffer = new byte[_cfgBufferSize];

            foreach (var packet in ShellConnection.ReadUntilClose(connection, true, 20))
            {
                // Start does not reset _packetsReceived, so the start time and ReceivedFirstPacket
                // are set only for the first packet this instance ever receives.
                if (_packetsReceived == 0)
                {
                    _startTime = DateTime.Now;
                    ReceivedFirstPacket();
                }

                _packetsReceived++;

                // ProcessCancel is called once for each packet, before the packet is buffered.
                connection.Cancellable.ProcessCancel();

                int packetLength = packet.Length;
                _bytesReceived += packetLength;

                speedometer.CommitRecord(_bytesReceived);

                int freeSpace = _cfgBufferSize - _inputBufferWritePosition;

                if (packetLength >= _cfgBufferSize + freeSpace)
                {
                    FlushInputBuffer();

                    ThrowDataAvailable(_bytesReceived, packet, packetLength);
                    continue;
                }

                // Here the packet fits in the free space plus one empty buffer, so after a flush
                // the tail always fits. Example: with 1,000,000 bytes buffered, free space is
                // 48,576. A 100,000-byte packet writes 48,576 bytes, the full 1 MiB is flushed,
                // and the remaining 51,424 bytes start the next chunk.
                int writedPartLength = WriteToBuffer(packet, packetLength);
                int tailLength = packetLength - writedPartLength;

                if (tailLength > 0)
                {
                    FlushInputBuffer();
                    WriteToBuffer(packet, writedPartLength, tailLength);
                }
            }

            FlushInputBuffer(true);
            return true;
        }

        private int WriteToBuffer(byte[] packet, int startIndex, int count)
        {
            int freeSpace = _cfgBufferSize - _inputBufferWritePosition;
            int writeCount = Math.Min(freeSpace, count);

            Array.Copy(packet, startIndex, _inputBuffer, _inputBufferWritePosition, writeCount);

            _inputBufferWritePosition += writeCount;
            return writeCount;
        }

        public bool IsBufferFull
        {
            get
            {
                return _inputBufferWritePosition == _cfgBufferSize;
            }
        }

        private int WriteToBuffer(byte[] packet, int count)
        {
            return WriteToBuffer(packet, 0, count);
        }

        private void FlushInputBuffer(bool finalize = false)
        {
            // An empty buffer is not emitted, so the final flush sends nothing when the stream
            // ended exactly on a chunk boundary.
            if (_inputBufferWritePosition > 0)
            {
                ThrowDataAvailable(_bytesReceived, _inputBuffer, _inputBufferWritePosition);
                _inputBufferWritePosition = 0;
            }
        }

        private void ThrowDataAvailable(long offset, byte[] buffer, int bytesRead, bool finalizeSource = false)
        {
            var handler = DataAvailable;

            if (handler != null)
                handler(this, new DataAvailableEventArgs(buffer, bytesRead, offset, finalizeSource));

            ProgressSent(_bytesReceived, speedometer.AverageSpeed / (1024 * 1024));
        }
    }
}
