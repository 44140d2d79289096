/*
 * Helpers for the adb USB layer: listing a unit's interfaces across all its configurations,
 * picking the adb interface, packing protocol tags into integers and writing bytes as hex.
 */
using System.Collections.Generic;
using System.Linq;
using WinUsbNet;

namespace EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition
{
	public static class UsbHelper
	{
		public static IEnumerable<InterfaceInfo> GetAllInterfaceInfo(this UsbUnit device)
		{
			foreach (var config in device.Configs)
				foreach (var usbInterface in config.InterfaceInfoList)
					yield return usbInterface;
		}

		/// <summary>
		/// The Android debug bridge interface class is 0xFF with subclass 0x42 and protocol 1.
		/// </summary>
		public static bool AdbInterfaceFilter(InterfaceInfo usbInterfaceInfo)
		{
			var info = usbInterfaceInfo.Descriptor;
			return info.Class == 0xFF && info.SubClass == 0x42 && info.Protocol == 1;
		}

		public static int MakeWireId(string stringValue)
		{
			// Each character becomes one byte, shifted 8 bits further per position; Convert.ToByte
			// throws on characters above 255.
			return stringValue
				.Select((c, i) => System.Convert.ToByte(c) << i * 8)
				.Sum();
		}

		public static string ToHexString(this IEnumerable<byte> data)
		{
			return string.Join(string.Empty, data.Select(b => b.ToString("X2")));
		}
	}
}
