using System.Collections.Generic;

namespace Fennetor.IO.Driver
{
	/// <summary>
	/// Memory image information
	/// </summary>
	public interface IRamImage
	{
		/// <summary>
		/// Processes found in the memory image
		/// </summary>
		IList<ProcessInfo> Processes { get; }

		/// <summary>
		/// Operating system type of the memory image
		/// </summary>
		OsRamImgTypeEnum RamImageType { get; }

		/// <summary>
		/// Size of a memory frame
		/// </summary>
		uint FrameSize { get; }
	}
}
