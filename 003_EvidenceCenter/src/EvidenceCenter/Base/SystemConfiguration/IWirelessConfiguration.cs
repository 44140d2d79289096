/*
 * Defines the kinds of configuration and the contract for one configuration record, which carries
 * Bluetooth fields such as PSM and RFCOMM channel next to Wi-Fi fields such as BSSID, security
 * type and hotspot flags.
 */
using System;
using EvidenceCenter.Base.ArtifactPathes;

namespace EvidenceCenter.Base.SystemConfiguration
{
	#region Enumerations

	/// <summary>
	/// Numbering starts at 1, so Wifi is 2 and InstalledApps is 3, and 0 is not a named kind.
	/// </summary>
	public enum ConfigurationType
	{
		Bluetooth = 1,
		Wifi,
		InstalledApps,
	}

	#endregion

	public interface IWirelessConfiguration : IProfileItemKeyAbstraction, IOverviewItem, IArtifactPathProvider
	{
		ConfigurationType Type { get; }
		string Name { get; }
		string SecurityType { get; }
		bool IsHidden { get; }
		string Psm { get; }
		int RfcommChannel { get; }
		bool AutoLogin { get; }
		string Bssid { get; }
		DateTime LastConnected { get; }
		bool IsPersonalHotspot { get; }
		bool IsDisabled { get; }
		bool IsTemporarilyDisabled { get; }
	}
}
