using System.Collections.Generic;
using Fennetor.IO;

namespace EvidenceCenter.Base
{
	/// <summary>
	/// Data source of a case: a device, an image, a folder or a file. Disks form a tree: an image
	/// found on a disk is a child of that disk.
	/// </summary>
	public interface IDisk : IKeyAbstraction
	{
		DeviceType DiskType { get; }

		/// <summary>
		/// Path of the source; child paths start with it for device and folder disks.
		/// </summary>
		string Path { get; }

		string DisplayName { get; }

		/// <summary>
		/// Logical images hold files only, so their files partition is the root.
		/// </summary>
		bool IsLogicalImage { get; }

		IDisk Parent { get; }

		IEnumerable<IDisk> Children { get; }

		IEnumerable<IPartition> Partitions { get; }
	}

	/// <summary>
	/// Partition of a disk, mounted at its root directory.
	/// </summary>
	public interface IPartition
	{
		string RootDirectory { get; }
	}
}
