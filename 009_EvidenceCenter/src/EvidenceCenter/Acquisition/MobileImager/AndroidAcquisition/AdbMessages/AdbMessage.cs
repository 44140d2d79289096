using System;
using System.Linq;
using System.Text;
using EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.AuthenticationMessages;
using WinUsbNet;

namespace EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.AdbMessages
{
	/// <summary>
	/// One ADB transport message: a 24-byte little-endian header (command, arg0, arg1, data length,
	/// sum of the data bytes, command xor 0xFFFFFFFF) followed by the data.
	/// </summary>
	public abstract class AdbMessage
	{
		public enum MessageType
		{
			Connect,
			Auth,
			Open,
			Okay,
			Close,
			Write
		}

		private const int HeaderLength = 24;

		/// <summary>
		/// Largest data part accepted from the device; also the maxdata announced in CNXN.
		/// </summary>
		internal const int MaxDataLength = 256 * 1024;

		/// <summary>
		/// Receive timeout in milliseconds when the caller gives none. It is finite: the read loops end
		/// on a timeout.
		/// </summary>
		private const int DefaultReceiveTimeout = 2000;

		private const int SendTimeout = 5000;

		private static readonly int ConnectCommand = UsbHelper.MakeWireId("CNXN");
		private static readonly int AuthCommand = UsbHelper.MakeWireId("AUTH");
		private static readonly int OpenCommand = UsbHelper.MakeWireId("OPEN");
		private static readonly int OkayCommand = UsbHelper.MakeWireId("OKAY");
		private static readonly int CloseCommand = UsbHelper.MakeWireId("CLSE");
		private static readonly int WriteCommand = UsbHelper.MakeWireId("WRTE");

		/// <summary>
		/// The data part as sent or received.
		/// </summary>
		public byte[] data;

		protected AdbMessage(MessageType type, byte[] data)
		{
			Type = type;
			this.data = data ?? new byte[0];
		}

		public MessageType Type { get; }

		/// <summary>
		/// The data as UTF-8 text without the terminating NUL characters.
		/// </summary>
		public string StringData => Encoding.UTF8.GetString(data).TrimEnd('\0');

		protected abstract int Arg0 { get; }
		protected abstract int Arg1 { get; }

		/// <summary>
		/// UTF-8 bytes of the text, with nothing added.
		/// </summary>
		public static byte[] PackData(string value)
		{
			return Encoding.UTF8.GetBytes(value);
		}

		/// <summary>
		/// Writes header and data to the device. A failed transfer is reported as
		/// NotImplementedException, which the read loops take as a possible disconnect.
		/// </summary>
		public void Send(EndpointWriter writer)
		{
			var message = new byte[HeaderLength + data.Length];
			var command = CommandOf(Type);
			BitConverter.GetBytes(command).CopyTo(message, 0);
			BitConverter.GetBytes(Arg0).CopyTo(message, 4);
			BitConverter.GetBytes(Arg1).CopyTo(message, 8);
			BitConverter.GetBytes(data.Length).CopyTo(message, 12);
			BitConverter.GetBytes(Checksum(data)).CopyTo(message, 16);
			BitConverter.GetBytes(~command).CopyTo(message, 20);
			data.CopyTo(message, HeaderLength);

			int offset = 0;
			while (offset < message.Length)
			{
				var result = writer.Write(message, offset, message.Length - offset, SendTimeout, out int transferred);
				if (result == ErrorCode.IoTimedOut)
					throw new TimeoutException($"Sending {Type} message to the device timed out");
				if (result != ErrorCode.None)
					throw new NotImplementedException($"Sending {Type} message to the device failed: {result}");
				offset += transferred;
			}
		}

		/// <summary>
		/// Reads the next message. Throws TimeoutException when none starts within timeout
		/// milliseconds (a finite default when null), and NotImplementedException for a failed
		/// transfer or a message that cannot be understood.
		/// </summary>
		public static AdbMessage ReceiveMessage(EndpointReader reader, int? timeout)
		{
			var receiveTimeout = timeout ?? DefaultReceiveTimeout;
			var header = new byte[HeaderLength];
			Read(reader, header, receiveTimeout, true);

			int command = BitConverter.ToInt32(header, 0);
			int arg0 = BitConverter.ToInt32(header, 4);
			int arg1 = BitConverter.ToInt32(header, 8);
			int length = BitConverter.ToInt32(header, 12);
			int checksum = BitConverter.ToInt32(header, 16);
			int magic = BitConverter.ToInt32(header, 20);
			if (magic != ~command)
				throw new NotImplementedException($"Received data is not an ADB message header: {header.ToHexString()}");
			if (length < 0 || length > MaxDataLength)
				throw new NotImplementedException($"ADB message has invalid data length {length}");

			var messageData = new byte[length];
			Read(reader, messageData, Math.Max(receiveTimeout, DefaultReceiveTimeout), false);
			// Devices speaking protocol version 0x01000001 and later send 0 instead of the sum.
			if (checksum != 0 && checksum != Checksum(messageData))
				throw new NotImplementedException($"ADB message data does not match its checksum: {header.ToHexString()}");

			if (command == ConnectCommand)
				return new ConnectMessage(arg0, arg1, messageData);
			if (command == AuthCommand)
				return new AuthMessage(arg0, arg1, messageData);
			if (command == OpenCommand)
				return new OpenMessage(arg0, arg1, messageData);
			if (command == OkayCommand)
				return new OkayMessage(arg0, arg1, messageData);
			if (command == CloseCommand)
				return new CloseMessage(arg0, arg1, messageData);
			if (command == WriteCommand)
				return new WriteMessage(arg0, arg1, messageData);
			throw new NotImplementedException($"Unknown ADB message command 0x{command:X8}");
		}

		private static void Read(EndpointReader reader, byte[] buffer, int timeout, bool isMessageStart)
		{
			int offset = 0;
			while (offset < buffer.Length)
			{
				var result = reader.Read(buffer, offset, buffer.Length - offset, timeout, out int transferred);
				if (result == ErrorCode.IoTimedOut && offset == 0 && isMessageStart)
					throw new TimeoutException("No message from the device");
				if (result != ErrorCode.None)
					throw new NotImplementedException($"Receiving from the device failed after {offset} of {buffer.Length} bytes: {result}");
				offset += transferred;
			}
		}

		private static int Checksum(byte[] bytes)
		{
			return bytes.Aggregate(0, (sum, b) => sum + b);
		}

		private static int CommandOf(MessageType type)
		{
			switch (type)
			{
				case MessageType.Connect: return ConnectCommand;
				case MessageType.Auth: return AuthCommand;
				case MessageType.Open: return OpenCommand;
				case MessageType.Okay: return OkayCommand;
				case MessageType.Close: return CloseCommand;
				default: return WriteCommand;
			}
		}

		public override string ToString()
		{
			// Text data is shown as text, binary data by its first bytes.
			var shown = data.Take(64).All(b => b >= 0x20 && b < 0x7F || b == '\r' || b == '\n' || b == '\t' || b == 0)
				? "\"" + StringData.Replace("\r", "\\r").Replace("\n", "\\n") + "\""
				: data.Take(32).ToHexString() + (data.Length > 32 ? "..." : string.Empty);
			return $"{Type} (arg0: 0x{Arg0:X8}, arg1: 0x{Arg1:X8}, length: {data.Length}, data: {shown})";
		}
	}

	/// <summary>
	/// CNXN: the host's connect request, or the device's reply once the link is authorized.
	/// </summary>
	public class ConnectMessage : AdbMessage
	{
		private const int ProtocolVersion = 0x01000000;
		private const string ProductModelKey = "ro.product.model=";

		private readonly int version;
		private readonly int maxData;

		/// <summary>
		/// The host's CNXN, carrying "host::identity".
		/// </summary>
		public ConnectMessage(string identity)
			: base(MessageType.Connect, PackData("host::" + identity + "\0"))
		{
			version = ProtocolVersion;
			maxData = MaxDataLength;
		}

		internal ConnectMessage(int version, int maxData, byte[] data)
			: base(MessageType.Connect, data)
		{
			this.version = version;
			this.maxData = maxData;
		}

		protected override int Arg0 => version;
		protected override int Arg1 => maxData;

		/// <summary>
		/// The ro.product.model value of the device's banner
		/// ("device::ro.product.name=...;ro.product.model=...;..."), or null if it has none.
		/// </summary>
		public string GetProductModel()
		{
			var banner = StringData;
			var start = banner.IndexOf(ProductModelKey, StringComparison.Ordinal);
			if (start < 0)
				return null;
			start += ProductModelKey.Length;
			var end = banner.IndexOf(';', start);
			return end < 0 ? banner.Substring(start) : banner.Substring(start, end - start);
		}
	}

	/// <summary>
	/// AUTH: the device's token request, or the host's RSA public key.
	/// </summary>
	public class AuthMessage : AdbMessage
	{
		private const int TokenType = 1;
		private const int RsaPublicKeyType = 3;

		private readonly int authType;
		private readonly int arg1;

		/// <summary>
		/// The host's RSA public key (AUTH type 3), which makes the phone ask the user to allow USB
		/// debugging.
		/// </summary>
		public AuthMessage()
			: base(MessageType.Auth, Encoding.ASCII.GetBytes(AdbAuthenticationKey.PublicKey + "\0"))
		{
			authType = RsaPublicKeyType;
		}

		internal AuthMessage(int authType, int arg1, byte[] data)
			: base(MessageType.Auth, data)
		{
			this.authType = authType;
			this.arg1 = arg1;
		}

		protected override int Arg0 => authType;
		protected override int Arg1 => arg1;

		/// <summary>
		/// True when the device asks for authentication (AUTH type 1, a token).
		/// </summary>
		public bool NeedAuth()
		{
			return authType == TokenType;
		}
	}

	/// <summary>
	/// A message of one stream. Ids are from the host's side: LocalId is the host's id of the
	/// stream, RemoteId the device's (sent as arg0 and arg1, received as arg1 and arg0).
	/// </summary>
	public abstract class AdbMessageWithConnectionId : AdbMessage
	{
		protected AdbMessageWithConnectionId(MessageType type, int localId, int remoteId, byte[] data)
			: base(type, data)
		{
			LocalId = localId;
			RemoteId = remoteId;
		}

		public int LocalId { get; }
		public int RemoteId { get; }

		protected override int Arg0 => LocalId;
		protected override int Arg1 => RemoteId;
	}

	/// <summary>
	/// OKAY: the stream is open, or the last WRTE was taken.
	/// </summary>
	public partial class OkayMessage : AdbMessageWithConnectionId
	{
		internal OkayMessage(int arg0, int arg1, byte[] data)
			: base(MessageType.Okay, arg1, arg0, data)
		{
		}
	}

	/// <summary>
	/// CLSE: the stream is closed (or, with RemoteId 0, could not be opened).
	/// </summary>
	public partial class CloseMessage : AdbMessageWithConnectionId
	{
		internal CloseMessage(int arg0, int arg1, byte[] data)
			: base(MessageType.Close, arg1, arg0, data)
		{
		}
	}

	/// <summary>
	/// WRTE: stream data.
	/// </summary>
	public partial class WriteMessage : AdbMessageWithConnectionId
	{
		internal WriteMessage(int arg0, int arg1, byte[] data)
			: base(MessageType.Write, arg1, arg0, data)
		{
		}
	}

	/// <summary>
	/// OPEN: asks the device for a stream to a service ("shell:...", "exec:...", "backup:...",
	/// "sync:").
	/// </summary>
	public partial class OpenMessage : AdbMessageWithConnectionId
	{
		private static int lastLocalId;

		/// <summary>
		/// A request with a new non-zero local id; the destination is sent NUL-terminated.
		/// </summary>
		public OpenMessage(string destination)
			: base(MessageType.Open, NextLocalId(), 0, PackData(destination.EndsWith("\0") ? destination : destination + "\0"))
		{
		}

		internal OpenMessage(int arg0, int arg1, byte[] data)
			: base(MessageType.Open, arg1, arg0, data)
		{
		}

		private static int NextLocalId()
		{
			int id;
			do
			{
				id = System.Threading.Interlocked.Increment(ref lastLocalId);
			} while (id == 0);
			return id;
		}
	}
}
