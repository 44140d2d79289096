using System;
using EvidenceCenter.Base.ArtifactPathes;
using Fennetor.Core.DataModel;

namespace EvidenceCenter.Base
{
	/// <summary>
	/// File found on a disk and stored in the case (the DbFile table). Parent is the containing
	/// file, or null for a file that lies directly on its disk.
	/// </summary>
	public interface IDbFile : IArtifactPathProvider
	{
		ArtifactFileMode ArtifactFileMode { get; }

		IDisk Disk { get; }

		IKeyAbstraction Parent { get; }

		string FileName { get; }

		string FilePath { get; }

		long FileSizeInBytes { get; }

		/// <summary>
		/// Offset of the file data on its disk.
		/// </summary>
		long Offset { get; }

		/// <summary>
		/// File content.
		/// </summary>
		byte[] Data { get; }

		DateTime FileCreationTime { get; }

		DateTime FileModificationTime { get; }

		DateTime FileAccessTime { get; }
	}
}
