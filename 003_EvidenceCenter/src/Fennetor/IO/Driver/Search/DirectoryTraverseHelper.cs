/*
 * Converts between full host paths and query paths relative to a disk source.
 * GetPathRelativeToDatasource strips the disk path or a partition root from a full path, and
 * MakeAbsolutePath builds a full path back from a query path. Physical copies and Mtp disks are
 * joined directly onto disk.Path. Image disks are resolved through DiskImageStorage and the disk's
 * partition list. The rest are small string helpers.
 */
using System;
using System.Linq;
using Fennetor.IO.Driver.Interface;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Helpers;
using Fennetor.IO;

namespace Fennetor.IO.Driver.Search
{
	public static class DirectoryTraverseHelper
	{
		private static readonly char[] DirectorySeparators = new[] {Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar};

		public static bool IsPartitionVisibleForDisk(IDisk disk)
		{
			// Files partitions are root partitions for logical images only
			// Must be true for _PhysicalCopy_ and _Image_ disks types 
			return !disk.IsLogicalImage;
		}

		/// <summary>
		/// Returns query path of given file systems entry relative to given disk.
		/// For example full path C:/mobile_unit/userdata/file.txt will be query path /userdata/file.txt for root partition.
		/// Returns null if no disk image is found for the path.
		/// </summary>
		public static string GetPathRelativeToDatasource(string path, IDisk disk)
		{
			var diskHandle = DiskImageStorage.GetDiskImage(path);
			// The image lookup happens before the disk type test, so a path that no registered
			// image claims gives null even for a physical copy.
			if (diskHandle == null)
				return null;

			string queryPath;

			if (disk.DiskType == Fennetor.IO.DeviceType.PhysicalCopy)
				queryPath = StringHelper.TrimStart(path, disk.Path, StringComparison.InvariantCulture);
			else
			{
				string partitionRoot = diskHandle.Item1.RootDirectory;
				queryPath = StringHelper.TrimStart(path, partitionRoot, StringComparison.InvariantCulture);
			}

			return queryPath;
		}

		public static string GetFileName(string path)
		{
			// Trailing separators are removed first, so a folder path such as a/b/ gives b instead
			// of an empty name.
			return Path.GetFileName(path.TrimEnd(DirectorySeparators));
		}

		public static string EnsureDirectoryHasTrailingSlash(string dirPath)
		{
			if (string.IsNullOrEmpty(dirPath))
				return dirPath;

			if (!dirPath.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.InvariantCultureIgnoreCase)
			    && !dirPath.EndsWith(Path.AltDirectorySeparatorChar.ToString(), StringComparison.InvariantCultureIgnoreCase))
				return dirPath + Path.DirectorySeparatorChar;

			return dirPath;
		}

		/// <summary>
		/// https://support.microsoft.com/en-us/kb/320081
		/// </summary>
		[System.Obsolete("Don't use it. Causes performance problems")]
		private static string  GetDirectoryName(string path)
		{
			// An existing file maps to its parent folder plus a separator; anything else is
			// treated as a folder and only gains a trailing separator.
			if (File.Exists(path))
				return Path.GetDirectoryName(path) + Path.DirectorySeparatorChar;

			if (!path.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.InvariantCultureIgnoreCase))
				return path + Path.DirectorySeparatorChar;

			return path;
		}

		public static string GetLastSubDirectory(string path)
		{
			// For an existing file C:\a\b\f.txt this yields C:\a\b\ and so b; a folder path C:\a\b
			// also gives b.
			var dir = GetDirectoryName(path);
			var splitedDir = dir.Split(DirectorySeparators, StringSplitOptions.RemoveEmptyEntries);
			if (splitedDir.Length == 0)
				return dir;

			return splitedDir[splitedDir.Length - 1];
		}


		public static string MakeAbsolutePath(IDisk disk, string topLevelFileContainerPath)
		{
			if (string.IsNullOrEmpty(topLevelFileContainerPath))
				return null;
			
			// The leading separator is trimmed so the query path is appended under disk.Path as a
			// relative part.
			if (disk.DiskType == DeviceType.PhysicalCopy)
				return Path.Combine(disk.Path, topLevelFileContainerPath.TrimStart(Path.DirectorySeparatorChar));

			if (disk.DiskType == Fennetor.IO.DeviceType.Mtp)
				return Path.Combine(disk.Path, topLevelFileContainerPath.TrimStart(Path.DirectorySeparatorChar));
			
			// The handle is only checked for presence; an image disk with no registered handle
			// gives null.
			var rootPartition = DiskImageStorage.GetHandleByDiskId(disk.Id);
			if (rootPartition == null)
				return null;

			var splittedPath = topLevelFileContainerPath.Split(new[]{Path.DirectorySeparatorChar}, StringSplitOptions.RemoveEmptyEntries);

			if (splittedPath.Length == 0)
				return null;

			// The first segment is tried as a partition name, matched case-insensitively against
			// the end of each partition root.
			var partitionNameCandidate = splittedPath[0];

			var partition =
				disk.Partitions.FirstOrDefault(
					part => part.RootDirectory != null && StringHelper.EndsWithInvNoCase(part.RootDirectory, partitionNameCandidate));

			if (partition == null && !disk.IsLogicalImage)
				return null;
				

			bool useOtherPartition = partition != null;
			// Example: \Part2\dir\f.txt with a partition rooted at X:\Part2 joins X:\Part2 with
			// dir\f.txt, dropping the first segment; on an unmatched logical image it joins
			// disk.Path with Part2\dir\f.txt.
			return Path.Combine(useOtherPartition ? partition.RootDirectory : disk.Path, 
			string.Join(Path.DirectorySeparatorChar.ToString(),
				splittedPath, useOtherPartition ? 1 : 0, splittedPath.Length - (useOtherPartition ? 1 : 0)));
		}
	}
}
