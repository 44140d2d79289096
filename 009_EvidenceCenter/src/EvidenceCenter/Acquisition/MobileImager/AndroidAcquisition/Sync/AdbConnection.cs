/*
 * Manages one adb stream to an Android device on top of the device's own send and receive calls.
 * OpenConnection sends an open request and waits for the reply carrying the same local id; an Okay
 * yields a connection holding both ids, and a Close yields null. A static per-device counter
 * allows one open stream per device: the constructor raises it to 1, and receiving the device's
 * Close lowers it back to 0. Write, ReceiveMessage and SendOkay throw once the stream has closed,
 * and Dispose runs the close handshake if the device has not closed first.
 */
using EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.AdbMessages;
using EvidenceCenter.Base;
using System;
using System.Collections.Concurrent;

namespace EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.Sync
{
	public class AdbConnectionException : Exception
	{
		public AdbConnectionException(string message) : base(message) { }

		public static AdbConnectionException DeviceHasAlreadyHaveOpenConnection(string deviceSerialNumber)
		{
			return new AdbConnectionException($"Cannot open new connection. Device {deviceSerialNumber} has already have open connection");
		}

		public static AdbConnectionException DeviceHasAlreadyHaveOpenConnection(string deviceSerialNumber, string openMessageStringData)
		{
			return new AdbConnectionException($"Cannot open new connection ({openMessageStringData}). Device {deviceSerialNumber} has already have open connection");
		}
	}

	/// <summary>
	/// Protocol deal connection for adb
	/// </summary>
	internal class AdbConnection : IDisposable
	{
		public readonly int LocalId;
		public readonly int RemoteId;
		readonly AndroidDevice device;
		bool connectionHadClosed;

		/// <summary>
		/// Keyed by device, where a value of 1 means a stream is open; being static, it is shared
		/// by every instance and thread.
		/// </summary>
		private static readonly ConcurrentDictionary<AndroidDevice, int> openConnectionsCountOfDevice = 
			new ConcurrentDictionary<AndroidDevice, int>();

		/// <summary>
		/// Создает новое соединения с устройством adbUnit на сервер
		/// </summary>
		public static AdbConnection OpenConnection(AndroidDevice device, OpenMessage openMessage)
		{
			if (CheckDeviceHasOpenConnections(device))
				throw AdbConnectionException.DeviceHasAlreadyHaveOpenConnection(device.SerialNumber, openMessage.StringData);

			device.FlushReader();
			device.Send(openMessage);

			var response = (AdbMessageWithConnectionId) device.ReceiveMessage();
			// Replies addressed to another local id are logged and skipped, and the loop keeps
			// reading, with no timeout, until this request is answered.
			while (openMessage.LocalId != response.LocalId)
			{
				device.TaskLogger.LogMessage(
					"Response for open connection has wrong localId. It is {0}, but expected {1}.{2}Full response message is: {3}",
					response.LocalId, openMessage.LocalId, Environment.NewLine, response);

				response = (AdbMessageWithConnectionId)device.ReceiveMessage();
			}

			if (response is CloseMessage)
			{
				device.TaskLogger.LogMessage(
					"Device could not open the connection with open message \"{0}\". Response message type is \"close\" with data {1}",
					openMessage.StringData, response.StringData);
				// A Close reply means the device refused the stream, so callers get null rather
				// than an exception and must check for it.
				return null;
			}
			
			if (!(response is OkayMessage))
				throw new AdbConnectionException($"Response for open connection has wrong type. It is {response.Type}, " +
				                                 $"but expected {AdbMessage.MessageType.Okay}.{Environment.NewLine}" +
				                                 $"Full response message is: {response}");

			// The device's remote id comes from the Okay reply, and later messages are matched
			// against it.
			return new AdbConnection(device, openMessage.LocalId, response.RemoteId);
		}

		private static bool CheckDeviceHasOpenConnections(AndroidDevice device)
		{
			return openConnectionsCountOfDevice.TryGetValue(device, out var value) && value > 0;
		}
		
		private AdbConnection(AndroidDevice device, int localId, int remoteId)
		{
			// AddOrUpdate returns the new count, so any value other than 1 means another stream on
			// this device was already counted.
			var deviceConnectionsCount = openConnectionsCountOfDevice.AddOrUpdate(device, 
				addedDeviceKey => 1,
				(updateDeviceKey, previousValue) => previousValue + 1);

			if (deviceConnectionsCount != 1)
				throw AdbConnectionException.DeviceHasAlreadyHaveOpenConnection(device.SerialNumber);

			this.device = device;
			LocalId = localId;
			RemoteId = remoteId;
		}

		public void Write(byte[] buffer)
		{
			EnsureConnectionIsOpen();

			device.Send(new WriteMessage(this, buffer));
		}

		public void Write(string message)
		{
			Write(AdbMessage.PackData(message));
		}
	
		public void WriteLine(string message)
		{
			Write(message + "\n");
		}

		/// <remarks>Have annoying design bug. answers with wrong remoteId if connection closed prior this point</remarks>
		public AdbMessageWithConnectionId ReceiveMessage(int? timeout = null, bool sendRetaliatoryCloseMessage = true)
		{
			EnsureConnectionIsOpen();

			// Only this first read uses the timeout. Messages for another remote id are discarded
			// and the reads that follow wait without one; a remote id of 0 is also accepted.
			var msg = (AdbMessageWithConnectionId)device.ReceiveMessage(timeout);
			while (!IsCorrectResponseRemoteId(msg))
				msg = (AdbMessageWithConnectionId)device.ReceiveMessage();

			if (!IsCorrentResponseLocalId(msg))
				throw new AdbConnectionException($"Unexpected responce from device: arg0:{msg.LocalId}");

			// Each incoming Write is acknowledged here, so callers never send Okay for the data
			// they receive.
			if (msg is WriteMessage)
				SendOkay();

			if (msg is CloseMessage)
			{
				connectionHadClosed = true;
				// Moves the counter from exactly 1 back to 0, which frees the device for a new
				// OpenConnection; any other stored value throws.
				if (!openConnectionsCountOfDevice.TryUpdate(device, 0, 1))
					throw new AdbConnectionException($"Unexpected open connection count of device: {device.SerialNumber}");

				// Answers the device's Close with one of our own unless the caller has already
				// sent it, as Dispose does.
				if(sendRetaliatoryCloseMessage)
					device.Send(new CloseMessage(this));
			}

			return msg;
		}

		public bool IsOpen => !connectionHadClosed;

		public void SendOkay()
		{
			EnsureConnectionIsOpen();

			device.Send(new OkayMessage(this));
		}

		public void Dispose()
		{
			if (!connectionHadClosed)
			{
				device.FlushReader();

				device.Send(new CloseMessage(this));
				// The device's Close here is the reply to the one just sent, so no second Close is
				// echoed; ReceiveMessage marks the stream closed and resets the device counter.
				var msg = ReceiveMessage(sendRetaliatoryCloseMessage: false);

				if (!IsCorrectResponseRemoteId(msg) || !IsCorrentResponseLocalId(msg) || !(msg is CloseMessage))
					throw new AdbConnectionException($"Unexpected response for closing connection: {msg}");

				connectionHadClosed = true;
			}
		}

		/// <remarks>Have annoying design bug. answers with wrong remoteId if connection closed prior this point</remarks>
		private bool IsCorrectResponseRemoteId(AdbMessageWithConnectionId response)
		{
			return response.RemoteId == 0 || response.RemoteId == RemoteId;
		}

		private bool IsCorrentResponseLocalId(AdbMessageWithConnectionId response)
		{
			return response.LocalId == LocalId;
		}

		private void EnsureConnectionIsOpen()
		{
			if (connectionHadClosed)
				throw new AdbConnectionException("Sending or receiving data using closed connection");
		}

		public bool CheckIsAlive()
		{
			return device.CheckIsAlive();
		}

		public ICancelable Cancellable => device.Cancelable;
		public ITaskLogger TaskLogger => device.TaskLogger;
	}
}
