using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition
{
	/// <summary>
	/// The adb server of the Android SDK. While it runs it holds the phones' ADB interfaces, so this
	/// program cannot reach them. It listens on the local port 5037, or on the port set in
	/// ANDROID_ADB_SERVER_PORT, as adb itself does.
	/// </summary>
	public static class AdbClient
	{
		private const int DefaultServerPort = 5037;
		private const string ServerPortVariable = "ANDROID_ADB_SERVER_PORT";
		private const int Timeout = 1000;

		/// <summary>
		/// True when an adb server answers its version request.
		/// </summary>
		public static bool IsAdbRunning()
		{
			return Request("host:version");
		}

		/// <summary>
		/// Asks the adb server to exit ("adb kill-server").
		/// </summary>
		public static void KillAdbService()
		{
			Request("host:kill");
		}

		/// <summary>
		/// Sends one request of adb's host protocol (four hex digits of length, then the text) and
		/// tells whether the server accepted it with OKAY.
		/// </summary>
		private static bool Request(string request)
		{
			try
			{
				using (var client = new TcpClient())
				{
					var connecting = client.BeginConnect(IPAddress.Loopback, ServerPort, null, null);
					if (!connecting.AsyncWaitHandle.WaitOne(Timeout))
						return false;
					client.EndConnect(connecting);
					client.ReceiveTimeout = Timeout;
					client.SendTimeout = Timeout;
					var stream = client.GetStream();
					var message = Encoding.ASCII.GetBytes(request.Length.ToString("X4") + request);
					stream.Write(message, 0, message.Length);
					var reply = new byte[4];
					int read = 0, count;
					while (read < reply.Length && (count = stream.Read(reply, read, reply.Length - read)) > 0)
						read += count;
					return read == reply.Length && Encoding.ASCII.GetString(reply) == "OKAY";
				}
			}
			catch (SocketException)
			{
				return false;
			}
			catch (System.IO.IOException)
			{
				return false;
			}
		}

		private static int ServerPort
		{
			get
			{
				return int.TryParse(Environment.GetEnvironmentVariable(ServerPortVariable), out var port) && port > 0 && port < 65536
					? port
					: DefaultServerPort;
			}
		}
	}
}
