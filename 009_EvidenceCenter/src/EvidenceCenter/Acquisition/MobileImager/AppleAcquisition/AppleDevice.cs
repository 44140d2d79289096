using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using ElsaTia;
using EvidenceCenter.Acquisition.MobileImager.AppleAcquisition.UsbmuxCommunication;
using EvidenceCenter.Base;

namespace EvidenceCenter.Acquisition.MobileImager.AppleAcquisition
{
	/// <summary>
	/// An Apple device on USB, reached through usbmuxd with libimobiledevice's tools. Devices are
	/// equal when their serial numbers (the UDIDs usbmuxd lists them by) are.
	/// </summary>
	public class AppleDevice : IEquatable<AppleDevice>
	{
		private const int PairingPollPeriodMs = 1000;

		private static readonly Regex ProgressPercents = new Regex(@"(\d+)%", RegexOptions.RightToLeft);

		public AppleDevice(string serialNumber)
		{
			SerialNumber = serialNumber;
		}

		/// <summary>
		/// The devices usbmuxd lists; none when usbmuxd does not answer.
		/// </summary>
		public static IEnumerable<AppleDevice> GetAllDevices()
		{
			return ListSerialNumbers().Select(serialNumber => new AppleDevice(serialNumber)).ToList();
		}

		/// <summary>The UDID.</summary>
		public string SerialNumber { get; private set; }

		/// <summary>Product type (e.g. iPhone8,4); null until the device is paired.</summary>
		public string ModelName { get; private set; }

		/// <summary>null until the device is paired.</summary>
		public string IOsVersion { get; private set; }

		/// <summary>The name the owner gave the device; null until the device is paired.</summary>
		public string DeviceName { get; private set; }

		/// <summary>
		/// Whether the device trusts this computer, as of the last CheckAuthorize or Backup.
		/// </summary>
		public bool Authorized { get; private set; }

		/// <summary>
		/// Validates the pairing with the device, asking it to pair when there is none (the device
		/// then shows its "Trust this computer?" dialog once it is unlocked), and returns the new
		/// Authorized.
		/// </summary>
		public bool CheckAuthorize()
		{
			Authorized = Pair() == DeviceBackupStatusValue.None;
			return Authorized;
		}

		/// <summary>
		/// Whether usbmuxd still lists the device.
		/// </summary>
		public bool CheckIsAlive()
		{
			return ListSerialNumbers().Contains(SerialNumber, StringComparer.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Makes an iTunes-style backup of the device into DestinationPath/&lt;SerialNumber&gt;. Until
		/// the device is paired, reports what it waits for (WaitingForUnlockDevice,
		/// WaitingForTrustThePc, or NeedToReplugDevice while it is not found) as DeviceBackupStatus
		/// and asks again every second; then reports InProgress and the backup's progress. A failed
		/// backup throws, so the task running it ends failed.
		/// </summary>
		public AcquisitionResult Backup(MobileImagerOptions options, ITaskHost taskHost)
		{
			lock (this)
			{
				var reported = DeviceBackupStatusValue.None;
				DeviceBackupStatusValue waitingFor;
				while ((waitingFor = Pair()) != DeviceBackupStatusValue.None)
				{
					if (waitingFor != reported)
					{
						taskHost.OnCustomDataReady(DeviceBackupStatus.MessageType, new DeviceBackupStatus(waitingFor));
						reported = waitingFor;
					}
					Thread.Sleep(PairingPollPeriodMs);
					taskHost.Cancellable.ProcessCancel();
				}
				Authorized = true;
				taskHost.OnCustomDataReady(DeviceBackupStatus.MessageType, new DeviceBackupStatus(DeviceBackupStatusValue.InProgress));

				Directory.CreateDirectory(options.DestinationPath);
				string output;
				var exitCode = Usbmux.Run("idevicebackup2",
					string.Format("-u {0} backup --full \"{1}\"", SerialNumber, options.DestinationPath), out output,
					line =>
					{
						var percents = ProgressPercents.Match(line);
						if (percents.Success)
						{
							taskHost.OnProgress(line.Trim(), Math.Min(100, int.Parse(percents.Groups[1].Value)));
						}
					},
					taskHost.Cancellable);
				taskHost.TaskLogger.LogMessage("{0}", output);

				if (exitCode != 0)
				{
					throw new InvalidOperationException(string.Format("Backup of Apple device {0} failed, idevicebackup2 exit code {1}", SerialNumber, exitCode));
				}

				var image = new WelrafenImage();
				image.Backups.Add(new ElsaTia.Backup
				{
					Path = Path.Combine(options.DestinationPath, SerialNumber),
					Type = BackupType.ITunes
				});
				return new AcquisitionResult(image, AcquisitionResultStatus.Success);
			}
		}

		/// <summary>
		/// Pairs with the device unless it is paired already; reads its values once paired. Returns
		/// None when paired, else what pairing waits for.
		/// </summary>
		private DeviceBackupStatusValue Pair()
		{
			string output;
			if (Usbmux.Run("idevicepair", string.Format("-u {0} validate", SerialNumber), out output) != 0 &&
				Usbmux.Run("idevicepair", string.Format("-u {0} pair", SerialNumber), out output) != 0)
			{
				if (output.IndexOf("passcode", StringComparison.OrdinalIgnoreCase) >= 0)
				{
					return DeviceBackupStatusValue.WaitingForUnlockDevice;
				}
				if (output.IndexOf("No device found", StringComparison.OrdinalIgnoreCase) >= 0)
				{
					return DeviceBackupStatusValue.NeedToReplugDevice;
				}
				return DeviceBackupStatusValue.WaitingForTrustThePc;
			}

			if (DeviceName == null)
			{
				ReadValues();
			}
			return DeviceBackupStatusValue.None;
		}

		/// <summary>
		/// Reads DeviceName, ModelName and IOsVersion from the lines "Key: Value" ideviceinfo prints.
		/// </summary>
		private void ReadValues()
		{
			string output;
			if (Usbmux.Run("ideviceinfo", string.Format("-u {0}", SerialNumber), out output) != 0)
			{
				return;
			}
			var values = new Dictionary<string, string>();
			foreach (Match pair in Regex.Matches(output, @"^(\w+): (.*?)\r?$", RegexOptions.Multiline))
			{
				values[pair.Groups[1].Value] = pair.Groups[2].Value;
			}

			string value;
			ModelName = values.TryGetValue("ProductType", out value) ? value : null;
			IOsVersion = values.TryGetValue("ProductVersion", out value) ? value : null;
			DeviceName = values.TryGetValue("DeviceName", out value) ? value : null;
		}

		private static IEnumerable<string> ListSerialNumbers()
		{
			string output;
			if (Usbmux.Run("idevice_id", "-l", out output) != 0)
			{
				return Enumerable.Empty<string>();
			}
			return output.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
				.Select(line => line.Trim()).Where(line => line.Length > 0).Distinct();
		}

		public bool Equals(AppleDevice other)
		{
			return other != null && string.Equals(SerialNumber, other.SerialNumber, StringComparison.OrdinalIgnoreCase);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as AppleDevice);
		}

		public override int GetHashCode()
		{
			return StringComparer.OrdinalIgnoreCase.GetHashCode(SerialNumber ?? string.Empty);
		}

		public override string ToString()
		{
			return string.Format("Apple device {0} ({1}, {2}, iOS {3}), authorized: {4}",
				SerialNumber, DeviceName, ModelName, IOsVersion, Authorized);
		}
	}
}
