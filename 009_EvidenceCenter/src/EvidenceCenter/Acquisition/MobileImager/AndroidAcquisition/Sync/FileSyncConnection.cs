/*
 * Runs the client side of an adb file sync exchange over one AdbConnection. A subclass constructor
 * stores its request in SendBuffer, and the first GetPacket writes it and waits for an Okay.
 * Replies are then cut from the bytes of incoming Write messages into a fixed-size header and a
 * payload whose length is the header's last four bytes, and each is turned into a T by
 * GetPacketObject. GetPacketsUntil yields packets lazily and disposes the connection after the
 * finishing type.
 */
using EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.AdbMessages;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.Sync
{
	internal abstract class FileSyncConnection<T>
		where T : ISyncPacket
	{
		protected static readonly Dictionary<FileSyncMessageType, string> FileSyncMessageStringId =
			new Dictionary<FileSyncMessageType, string>
			{
				{ FileSyncMessageType.Stat, "STAT"},
				{ FileSyncMessageType.List, "LIST"},
				{ FileSyncMessageType.Send, "SEND"},
				{ FileSyncMessageType.Recv, "RECV"},
				{ FileSyncMessageType.Dent, "DENT"},
				{ FileSyncMessageType.Done, "DONE"},
				{ FileSyncMessageType.Data, "DATA"},
				{ FileSyncMessageType.Okay, "OKAY"},
				{ FileSyncMessageType.Fail, "FAIL"},
				{ FileSyncMessageType.Quit, "QUIT"},
			};

		/// <summary>
		/// Wire ids are the four ASCII characters packed lowest byte first, so "DONE" becomes
		/// 0x454E4F44.
		/// </summary>
		protected static readonly Dictionary<FileSyncMessageType, int> FileSyncMessageId =
			FileSyncMessageStringId.ToDictionary(pair => pair.Key, pair => MakeWireId(pair.Key));

		/// <summary>
		/// Largest payload of a single sync packet defined by the adb sync protocol (SYNC_DATA_MAX).
		/// </summary>
		private const int MaxSyncPacketDataLength = 64 * 1024;

		readonly AdbConnection connection;
		readonly int headerSize;

		protected byte[] SendBuffer;

		int messageCounter;

		List<byte> receiveBuffer = new List<byte>();

		protected abstract T GetPacketObject();

		private static int MakeWireId(FileSyncMessageType type)
		{
			return UsbHelper.MakeWireId(FileSyncMessageStringId[type]);
		}

		protected FileSyncConnection(AdbConnection connection, int headerSize)
		{
			this.connection = connection;
			this.headerSize = headerSize;
		}

		protected IEnumerable<T> GetPacketsUntil(FileSyncMessageType finishType)
		{
			Tuple<FileSyncMessageType, T> packet;
			do
			{
				packet = GetPacket();

				// The finishing packet is yielded too, so a LIST caller also receives the DONE
				// entry as a last AndroidAdbFile; the connection is disposed only if enumeration
				// runs to the end.
				yield return packet.Item2;
			}
			while (packet.Item1 != finishType);

			// The request is answered in full, so its stream is closed for the device's next one.
			connection.Dispose();
		}

		protected Tuple<FileSyncMessageType, T> GetPacket()
		{
			// The pending request goes out only once, because FlushSendBuffer empties SendBuffer
			// after the device's Okay.
			if (SendBuffer.Length != 0)
				FlushSendBuffer();

			var header = GetFromBuffer(headerSize);
			var messageTypeId = BitConverter.ToInt32(header, 0);

			// An id missing from the table makes First throw, and the known ids other than DENT,
			// DATA and DONE are rejected below.
			var messageType = FileSyncMessageId.First(pair => pair.Value == messageTypeId).Key;

			switch (messageType)
			{
				case FileSyncMessageType.Dent:
				case FileSyncMessageType.Data:
				case FileSyncMessageType.Done:
					break;
				default:
					throw new NotImplementedException();
			}

			// The payload length is always the header's last four bytes. For LIST's 20-byte header
			// that is offset 16, after the id, mode, size and mtime.
			var length = BitConverter.ToInt32(header, header.Length - 4);

			if (length < 0 || length > MaxSyncPacketDataLength)
				throw new AdbConnectionException($"Sync packet has invalid data length: {length}");

			var data = GetFromBuffer(length);

			var packet = GetPacketObject();
			packet.SetHeader(header);
			packet.SetData(data);

			return new Tuple<FileSyncMessageType, T>(messageType, packet);
		}

		private byte[] GetFromBuffer(int count)
		{
			// Bytes beyond count stay queued for the next call, because one Write message can hold
			// parts of several packets; a count of 0 returns an empty array without reading.
			while (receiveBuffer.Count < count)
			{
				var msg = connection.ReceiveMessage();
				if (!(msg is WriteMessage))
					throw new NotImplementedException();
				receiveBuffer.AddRange(msg.data);
			}

			var result = receiveBuffer.Take(count).ToArray();
			receiveBuffer = receiveBuffer.Skip(count).ToList();

			return result;
		}

		private void FlushSendBuffer()
		{
			connection.Write(SendBuffer);

			var response = connection.ReceiveMessage();

			if (!(response is OkayMessage))
				throw new NotImplementedException();

			SendBuffer = new byte[0];
		}

		internal enum FileSyncMessageType
		{
			Stat,
			List,
			Send,
			Recv,
			Dent,
			Done,
			Data,
			Okay,
			Fail,
			Quit
		}
	}

	internal class GettingFolderContentConnection : FileSyncConnection<AndroidAdbFile>
	{
		private const int HeaderSize = 20;

		public GettingFolderContentConnection(AndroidDevice device, string path)
			: base(OpenMessage.OpenShellConnection(device), HeaderSize)
		{
			var pathBytes = Encoding.UTF8.GetBytes(path);
			// For the path "/sdcard" the request is the LIST id, the length 7 and the seven path
			// bytes, 15 bytes in all.
			var header = new[] { FileSyncMessageId[FileSyncMessageType.List], pathBytes.Length }
				.SelectMany(BitConverter.GetBytes)
				.ToArray();
			// The length is counted in bytes of the UTF-8 encoded path.
			SendBuffer = header.Concat(pathBytes).ToArray();
		}

		public IEnumerable<AndroidAdbFile> GetFiles()
		{
			return GetPacketsUntil(FileSyncMessageType.Done);
		}

		protected override AndroidAdbFile GetPacketObject()
		{
			return new AndroidAdbFile();
		}
	}
}
