using System.Collections.Generic;
using System.Management;
using System.Text.RegularExpressions;
using System.Globalization;

namespace EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition
{
	public class PluggedUsbDevice
	{
		/// <summary>
		/// VendorId here is first part of 'HardwareID' that system retrieves from a device after plugging
		/// in it to a computer.
		/// <para>For example, for google made phone GooglePixel on (windows 10) windows device manager tab
		/// this records can looks like:</para>
		/// 
		/// HardwareID                                         First HardwareID
		/// USB\VID_18D1&PID_4EE7&REV_0232&MI_00                USB\VID_18D1
		/// USB\UsbVendor&Prod_PixelAcmComp&REV_3.10&MI_00       USB\UsbVendor
		/// USB\VID_18D1&PID_4EE7&MI_00                         USB\VID_18D1
		/// USB\Vid_18D1&Pid_4EE7&Rev_0232&Mi_00                USB\Vid_18D1
		/// USB\Vid_18D1&Pid_4EE7&Mi_00                         USB\Vid_18D1
		/// 
		/// VendorId(decimal representation): 6353
		/// 
		/// </summary>
		public readonly int VendorId;
		protected internal ManagementBaseObject managementObject;

		public PluggedUsbDevice(int vendorId, ManagementBaseObject managementObject)
		{
			VendorId = vendorId;
			this.managementObject = managementObject;
		}

		/// <summary>
		/// Returns all plugged usb devices with their vendor id's
		/// </summary>
		public static IEnumerable<PluggedUsbDevice> GetAllDevices()
		{
			// The collection is taken before the searcher is disposed and enumerated afterwards,
			// lazily, as the caller iterates.
			ManagementObjectCollection devices;
			using (var searcher = new ManagementObjectSearcher("Select * From Win32_PnPEntity"))
				devices = searcher.Get();

			using (var usbDevices = devices.GetEnumerator())
				while (usbDevices.MoveNext())
				{
					var usbDevice = usbDevices.Current;

					// Entries without a string DeviceID are skipped rather than failing the whole
					// enumeration.
					if (!(usbDevice.GetPropertyValue("DeviceID") is string deviceId)) continue;
					// Only device IDs beginning with "USB\" (any case) count as USB devices.
					if (!UsbDeviceCheckingRegex.IsMatch(deviceId)) continue;
					// Entries such as "USB\UsbVendor&Prod_..." carry no VID_ part and are skipped.
					if (!ExtractVendorId(deviceId, out var vendorId))  continue;

					yield return new PluggedUsbDevice(vendorId, usbDevice);
				}
		}

		private static readonly Regex UsbDeviceCheckingRegex =
			new Regex(@"\AUSB\\", RegexOptions.IgnoreCase | RegexOptions.Compiled);

		/// <summary>
		/// Returns false and sets vendorId to 0 when deviceId is null or has no four-hex-digit VID_
		/// part; e.g. "USB\VID_18D1&amp;PID_4EE7" gives 0x18D1 = 6353.
		/// </summary>
		public static bool ExtractVendorId(string deviceId, out int vendorId)
		{
			vendorId = 0;

			if (deviceId == null)
				return false;

			var hardwareMatch = VendorIdExtractorRegex.Match(deviceId);

			if (!hardwareMatch.Success)
				return false;

			// Four hex digits always fit in an int, so this parse only fails if the regex is
			// changed.
			if (!int.TryParse(hardwareMatch.Groups[1].Value, NumberStyles.HexNumber, null, out vendorId))
				return false;

			return true;
		}

		/// <summary>
		/// Case-insensitive, so "Vid_18d1" matches as well as "VID_18D1"; only the first occurrence
		/// is used.
		/// </summary>
		private static readonly Regex VendorIdExtractorRegex = new Regex(@"VID_([0-9a-f]{4})", RegexOptions.IgnoreCase | RegexOptions.Compiled);
	}
}
