using System;
using System.Threading;
using EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.Sync;

namespace EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.AdbMessages
{
	public partial class OkayMessage
	{
		internal OkayMessage(AdbConnection connection)
			: base(MessageType.Okay, connection.LocalId, connection.RemoteId, null)
		{
		}
	}

	public partial class CloseMessage
	{
		internal CloseMessage(AdbConnection connection)
			: base(MessageType.Close, connection.LocalId, connection.RemoteId, null)
		{
		}
	}

	public partial class WriteMessage
	{
		internal WriteMessage(AdbConnection connection, byte[] data)
			: base(MessageType.Write, connection.LocalId, connection.RemoteId, data)
		{
		}
	}

	public partial class OpenMessage
	{
		private const int DefaultAttempts = 3;

		/// <summary>
		/// Pause before another attempt, so that a stream still closing can finish.
		/// </summary>
		private const int RetryDelay = 200;

		/// <summary>
		/// Runs the command in the device's shell; null if the device refuses.
		/// </summary>
		internal static AdbConnection OpenShellConnection(AndroidDevice device, string command)
		{
			return AdbConnection.OpenConnection(device, new OpenMessage("shell:" + command));
		}

		/// <summary>
		/// A file sync stream ("sync:"), as the sync requests (LIST, RECV) need.
		/// </summary>
		internal static AdbConnection OpenShellConnection(AndroidDevice device)
		{
			return AdbConnection.OpenConnection(device, new OpenMessage("sync:"));
		}

		internal static AdbConnection OpenShellConnectionForce(AndroidDevice device, string command, int attempts)
		{
			return OpenConnectionForce(device, "shell:" + command, attempts);
		}

		/// <summary>
		/// An interactive root shell: "su" run in the device's shell.
		/// </summary>
		internal static AdbConnection OpenSuShellConnectionForce(AndroidDevice device, int attempts = DefaultAttempts)
		{
			return OpenShellConnectionForce(device, "su \n", attempts);
		}

		internal static AdbConnection OpenConnectionForce(AndroidDevice device, string destination, int attempts)
		{
			return OpenConnectionForce(device, new OpenMessage(destination), attempts);
		}

		/// <summary>
		/// Tries up to attempts times; throws AdbConnectionException if the stream could not be opened.
		/// </summary>
		internal static AdbConnection OpenConnectionForce(AndroidDevice device, OpenMessage openMessage, int attempts)
		{
			string lastFailure = "the device refused it";
			for (int attempt = 0; attempt < attempts; attempt++)
			{
				if (attempt > 0)
					Thread.Sleep(RetryDelay);
				try
				{
					var connection = AdbConnection.OpenConnection(device, openMessage);
					if (connection != null)
						return connection;
					lastFailure = "the device refused it";
				}
				catch (AdbConnectionException e)
				{
					lastFailure = e.Message;
				}
				catch (TimeoutException)
				{
					lastFailure = "the device did not answer";
				}
			}
			throw new AdbConnectionException($"Could not open \"{openMessage.StringData}\" on device {device.SerialNumber} in {attempts} attempts: {lastFailure}");
		}

		/// <summary>
		/// Runs the command with no terminal in between ("exec:", Android 5 and later).
		/// </summary>
		public static OpenMessage CreateOpenExecConnectionMessage(string command)
		{
			return new OpenMessage("exec:" + command);
		}
	}
}
