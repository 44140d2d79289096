using System;
using System.IO;
using System.Linq;
using EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.AdbMessages;
using Fennetor.Core.Logging;
using static EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.Sync.FileSyncConnection<EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.Sync.ByteArrayKeeper>;
using static EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.Sync.FileSyncConnection<EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.Sync.ByteArrayKeeper>.FileSyncMessageType;

namespace EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.Sync
{
    /// <summary>
    /// Pulls one file from the device over a sync connection and writes its bytes to a local path;
    /// every packet body is copied in order.
    /// </summary>
    internal class LoadFileConnection : FileSyncConnection<ByteArrayKeeper>
    {
        private const int HeaderSize = 8;

        private readonly string destenationPath;

        public LoadFileConnection(AndroidDevice device, string sourcePath, string destenationPath)
            : base(OpenMessage.OpenShellConnection(device), HeaderSize)
        {
            this.destenationPath = destenationPath;

            var srcPath = System.Text.Encoding.UTF8.GetBytes(sourcePath.Trim('"', '\''));
            // Request is the Recv id and the path length as two 4-byte values from BitConverter,
            // then the UTF-8 path; quotes are trimmed first so the length counts only what is
            // sent.
            SendBuffer = new[] { FileSyncMessageId[Recv], srcPath.Length }.SelectMany(BitConverter.GetBytes).ToArray().Concat(srcPath).ToArray();
        }

        public void LoadFile()
        {
            // FileMode.Create truncates an existing destination, so no old tail bytes remain.
            using (var fileStream = new FileStream(destenationPath, FileMode.Create, FileAccess.Write))
            using (var writer = new BinaryWriter(fileStream))
            {
                // Packets are written in arrival order until the Done message ends the stream.
                foreach (var packet in GetPacketsUntil(Done))
                {
                    writer.Write(packet.Data);
                }
            }
        }

        protected override ByteArrayKeeper GetPacketObject() {
            return new ByteArrayKeeper();
        }
    }
}
