/*
 * Names the kinds of system file and describes a profile holding one of them.
 */
using EvidenceCenter.Base;

namespace EvidenceCenter.DataModel.SystemFiles
{
	/// <summary>
	/// JumpList is 0 and LinkFile is set to 2, so WindowsNotifications is 3, PrefetchFile is 4 and
	/// no member has the value 1.
	/// </summary>
	public enum SystemFileType
	{
		JumpList,
		LinkFile = 2,
		WindowsNotifications,
		PrefetchFile
	}

	public interface ISystemFileProfile : IProfile
	{
		SystemFileType SystemFileType { get; }
	}
}
