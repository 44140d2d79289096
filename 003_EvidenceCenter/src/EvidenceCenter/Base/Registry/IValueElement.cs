/*
 * Declares the contract for a registry value element, which adds a preview, a type name, a value
 * name and the value's report in text and binary form to a registry element. It also numbers the
 * columns used for registry-derived data, from key paths and USB device times to network settings,
 * account data, wireless profiles and time artifacts.
 */
namespace EvidenceCenter.Base.Registry
{
	public interface IValueElement : IRegistryElement
	{
		string Preview { get; }
		string ValueType { get; }

		/// <summary>
		/// The report comes in two separate members, text and raw bytes, so each caller reads the
		/// form that suits its output.
		/// </summary>
		string ReportAsText { get; }
		byte[] ReportAsBinary { get; }
		string ValueName { get; }
	}

	/// <summary>
	/// Members carry explicit numbers from 1 to 82 with no gaps and no zero member, so
	/// default(RegistryColumnId) is 0, which matches no named column.
	/// </summary>
	public enum RegistryColumnId
	{
		/// <summary>
		/// Because every value is written out, inserting a member between others does not shift the
		/// numbers of later members.
		/// </summary>
		RegKeyPath = 1,
		LastWriteTimeUtc = 2,
		ProfileUin = 3,
		IcqProfileName = 4,
		ProfileLastLoginDate = 5,
		ProfileEncryptedPwd = 6,
		IcqProfileContactList = 7,
		RegValueName = 8,
		RegValueType = 9,
		Filepath = 10,
		ApplicationName = 11,
		ValueSummary = 12,
		RegItemName = 13,
		RegItemValue = 14,
		UsbSerialNumber = 15,
		FriendlyName = 16,
		ClassName = 17,
		HardwareId = 18,
		FirstInstallTimeUtc = 19,
		InstallTimeUtc = 20,
		LastArrivalTimeUtc = 21,
		LastRemovalTimeUtc = 22,
		IpAddress = 23,
		DhcpIpAddress = 24,
		DhcpLeaseObtained = 25,
		DhcpLeaseTerminates = 26,
		AutoconfigIpAddress = 27,
		DefaultGateway = 28,
		DhcpDefaultGateway = 29,
		DhcpServer = 30,
		NameServer = 31,
		DhcpNameServer = 32,
		SubnetMask = 33,
		DhcpSubnetMask = 34,
		AutoconfigSubnetMask = 35,
		DhcpDomain = 36,
		InterfaceId = 37,
		WARid = 38,
		WAUserName = 39,
		WALastLogonTimeUtc = 40,
		WALastTimePasswordUtc = 41,
		WALastFailedLogonUtc = 42,
		WALogonCount = 43,
		WALMHash = 44,
		WANTHAsh = 45,
		FTPAddress = 46,
		Login = 47,
		PasswordHash = 48,
		RecentDocName = 49,
		LastPath = 50,
		Order = 51,
		AccessTimeUtc = 52,
		Filetype = 53,
		ByByteOrder = 54,
		ApplicationStartupData = 55,
		MountedHardwareDevice = 56,
		NetworkCardDescription = 57,
		NetworkCardServiceName = 58,
		Sid = 59,
		TimeZoneKeyName = 60,
		TimeZoneBias = 61,
		TimeZoneDayLightBias = 62,
		MsnDefaultMemberName = 63,
		MsnLastMemberName = 64,
		TimeArtifactActionType = 65,
		TimeArtifactIsUtc = 66,
		TimeArtifactValue = 67,
		WirelessProfileName = 68,
		WirelessDescription = 69,
		CreationTimeUtc = 70,
		LastConnectedTimeUtc = 71,
		WirelessProfileGuid = 72,
		DefaultGatewayMac = 73,
		NetworkType = 74,
		DnsSuffix = 75,
		LastExecutedTimeUtc = 76,
		ApplicationExecutionCount = 77,
		ApplicationFocusCounter = 78,
		ApplicationFocusTime = 79,
		LastVisitTimeUtc = 80,
		ModificationTimeUtc = 81,
		FileFolder = 82,
	}
}
