/*
 * Builds a list of Android block partitions over a root shell connection. An alias source supplies
 * names and /dev/block paths, then /proc/partitions supplies sizes, and the flat list is nested by
 * path so that numbered partitions hang under their whole disk. UpdateNameOfPartition and
 * UpdateSizeOfPartition work on one shared list: each matches entries by path suffix and adds an
 * entry when none matches, so the name pass and the size pass meet on the same objects. The public
 * entry points differ in whether names are gathered, whether zero-size entries are dropped, and
 * whether an empty result throws or comes back empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.AdbMessages;
using EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.Sync;
using EvidenceCenter.Helpers;

namespace EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.RootAcquisition
{
    public static class AndroidPartitionHelper
    {
        /// <summary>
        /// Splits a path into runs of non-digits, each followed by its digits:
        /// "/dev/block/mmcblk0p12" gives "/dev/block/mmcblk0" and "p12", so a numbered partition's
        /// parent is its path minus the last piece.
        /// </summary>
        private static readonly Regex partitionFilePartsRegex = new Regex(@"\D+\d*", RegexOptions.IgnoreCase);
        /// <summary>
        /// Takes the block count and the name from /proc/partitions lines, only for names starting
        /// with "mm" in any case. In "179 12 65536 mmcblk0p12" the match is "65536" and
        /// "mmcblk0p12", because the minor number "12" is followed by a digit, not by "mm".
        /// </summary>
        private static readonly Regex sizeAndPartitionsRegex = new Regex(@"(\d+) (mm\w+)", RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled);
        /// <summary>
        /// Alias sources in the order they are tried. GetFileSystemInformation stops at the first
        /// one that returns true, so later sources are queried only when the earlier ones matched
        /// nothing.
        /// </summary>
        private static readonly List<Func<AdbConnection, List<AndroidPartitionInfo>, bool>> aliasExtractors = new List<Func<AdbConnection, List<AndroidPartitionInfo>, bool>> { TryToFillPartitionAliasByMtk, TryToFillPartitionAliasByMtd, TryToFillPartitionAliasByEmmc, TryToFillPartitionAliasByNameMapping};
        /// <summary>
        /// Matches a /proc/dumchar_info row of a name, two hex columns, a decimal column and a
        /// /dev/block path, and captures the name and the path.
        /// </summary>
        private static readonly Regex mtkTableRegex = new Regex(@"(\w+) +0x\w+ +0x\w+ +\d+ +(/dev/block/mm\w+)", RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled);
        /// <summary>
        /// Captures the number before the colon and the quoted name after two word columns, as in
        /// mtd3: 00500000 00040000 "boot". The lazy prefix grows until a digit run directly
        /// followed by ":" is found, so "mmcblk0p12:" yields 12.
        /// </summary>
        private static readonly Regex mtdAndEmmcTableRegex = new Regex(@"\w+?(\d+): \w+ \w+ ""(\w+)""", RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled);
        /// <summary>
        /// Matches a symlink line of the by-name listing such as "boot -&gt;
        /// /dev/block/mmcblk0p12", capturing the alias before the arrow and the whole target after
        /// it.
        /// </summary>
        private static readonly Regex partitionNameToLocationMapRegex = new Regex(@"(\w+) -> (/dev/block/.+)", RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled);

        /// <summary>
        /// Returns the full named table, nested. It returns an empty list rather than throwing when
        /// nothing is found or when any step throws.
        /// </summary>
        public static List<AndroidPartitionInfo> GetAndroidPartitionTable(this AndroidDevice androidDevice)
        {
            return GetFileSystemInformation(androidDevice).OrganizePartitionHierarchy().ToList();
        }

        /// <summary>
        /// Rebuilds nesting from path pieces: an entry becomes the child of an earlier entry whose
        /// pieces equal its own minus the last, e.g. "mmcblk0p12" under "mmcblk0". Returns an empty
        /// sequence for empty input.
        /// </summary>
        private static IEnumerable<AndroidPartitionInfo> OrganizePartitionHierarchy(this IEnumerable<AndroidPartitionInfo> partitions)
        {
            var items = partitions.BFS(partition => partition.ChildrenPartitions).ToList();
            if (items.Any())
            {
                var organized = new List<Tuple<List<string>, AndroidPartitionInfo>>();
                foreach (var item in items)
                {
                    var partsOfPath = partitionFilePartsRegex.Matches(item.FilePath).OfType<Match>().Select(match => match.Value).ToList();
                    organized.Add(Tuple.Create(partsOfPath, item));
                }

                // OrderBy is stable, so entries with fewer pieces come first and input order is
                // kept among equal counts. A parent, having one piece fewer, therefore always
                // sorts before its children.
                organized = organized.OrderBy(tuple => tuple.Item1.Count).ToList();

                var resultPartitions = new List<AndroidPartitionInfo>();
                foreach (var organizedPartitionInfo in organized.Select((tuple, i) => new { tuple, i }))
                {
                    var index = organizedPartitionInfo.i;
                    var pathParts = organizedPartitionInfo.tuple.Item1;
                    var sourcePartInfo = organizedPartitionInfo.tuple.Item2;
                    // Only earlier entries are searched, and the first one whose pieces equal this
                    // entry's pieces minus the last is used. A one-piece path such as
                    // "/dev/block/mmcblk0" has an empty prefix, so it becomes a root unless an
                    // entry with no pieces sorts before it.
                    var parentPartitionInfo = (organized.Take(index)).FirstOrDefault(tuple => tuple.Item1.SequenceEqual(pathParts.Take(pathParts.Count - 1))).Elvis(tuple => tuple.Item2, null);

                    // Entries with no matching parent are returned at top level. This includes
                    // partitions whose disk is not in the list.
                    if (parentPartitionInfo == null)
                    {
                        resultPartitions.Add(sourcePartInfo);
                        continue;
                    }
                    // Children are attached to the parent object, so they are reached through
                    // ChildrenPartitions rather than through the returned list.
                    parentPartitionInfo.AddChild(sourcePartInfo);
                }
                return resultPartitions;
            }

            return Enumerable.Empty<AndroidPartitionInfo>();
        }

        /// <summary>
        /// Returns a nested table built from /proc/partitions alone, so every name is empty. Unlike
        /// GetAndroidPartitionTable, it does not filter out zero-size entries, makes no
        /// authorization check here, and throws ArgumentException on an empty table.
        /// </summary>
        public static IEnumerable<AndroidPartitionInfo> GetDefaultAndroidPartitionInfo(AndroidDevice device)
        {
            return GetSimplePartitionsList(device).OrganizePartitionHierarchy();
        }

        private static List<AndroidPartitionInfo> GetSimplePartitionsList(AndroidDevice device)
        {
            using (var connection = OpenMessage.OpenSuShellConnectionForce(device, 3))
            {
                var listOfPartitions = new List<AndroidPartitionInfo>();
                FillPartitionsTable(connection, listOfPartitions);
                // This path throws when nothing was found, unlike GetFileSystemInformation, which
                // returns an empty list.
                if (listOfPartitions.Count == 0)
                {
                    throw new ArgumentException("There is not found any partition using GetSimplePartitionsList");
                }
                return listOfPartitions;
            }
        }

        public static IEnumerable<AndroidPartitionInfo> GetAndroidPartitionsInfoWithPaths(AndroidDevice device, IEnumerable<string> partitionsPaths)
        {
            return GetAndroidPartitionsInfoWithPaths(GetSimplePartitionsList(device), partitionsPaths);
        }

        public static IEnumerable<AndroidPartitionInfo> GetAndroidPartitionsInfoWithPaths(IEnumerable<AndroidPartitionInfo> partitions, IEnumerable<string> partitionsPaths)
        {
            var allSelectedPartitionsPaths = partitionsPaths.ToList();
            // Keeps entries, searched through ChildrenPartitions as well, whose FilePath equals
            // one of the requested paths exactly and case-sensitively. The filter runs lazily, but
            // the requested paths are copied to a list first.
            return partitions.BFS(partition => partition.ChildrenPartitions).Where(partition => allSelectedPartitionsPaths.Contains(partition.FilePath));
        }

        private static List<AndroidPartitionInfo> GetFileSystemInformation(this AndroidDevice androidDevice)
        {
            androidDevice.CheckAuthorization(true, true);

            using (var connection = OpenMessage.OpenSuShellConnectionForce(androidDevice, 3))
            {
                try
                {
                    var listOfPartitions = new List<AndroidPartitionInfo>();
                    // Each extractor either appends or renames entries in the shared list, or
                    // returns false before touching it. Because the loop stops at the first
                    // success, all names come from a single source.
                    foreach (var extractor in aliasExtractors)
                    {
                        if (extractor(connection, listOfPartitions))
                        {
                            break;
                        }
                    }

                    // Sizes are applied after names, so they land on the alias entries by path
                    // suffix. If /proc/partitions yields no rows, the aliases are discarded and an
                    // empty list is returned.
                    if (!FillPartitionsTable(connection, listOfPartitions))
                    {
                        return new List<AndroidPartitionInfo>();
                    }

                    // Entries still at size 0 are dropped, such as aliases with no
                    // /proc/partitions row or rows with 0 blocks. The rest are sorted by path with
                    // an alphanumeric comparer.
                    return listOfPartitions
                        .Where(info => info.Size != 0)
                        .OrderBy(info => info.FilePath, new AndroidDeviceHelper.AlphaNumericComparer()).ToList();
                }
#pragma warning disable 168
                catch (Exception e)
#pragma warning restore 168
                {
                    // Any exception during reading or parsing also yields an empty list. The using
                    // block still disposes the connection.
                    return new List<AndroidPartitionInfo>();
                }
            }
        }

        private static void LogNoPartitionInformationFound(AdbConnection connection, string methodName)
        {
            connection.TaskLogger.LogMessage("No partition information was found using {0}", methodName);
        }

        private static void LogFoundPartitionInformation(AdbConnection connection, int recordCount, string methodName)
        {
            connection.TaskLogger.LogMessage("Found {0} partition records using {1}", recordCount, methodName);
        }

        private static bool FillPartitionsTable(AdbConnection connection, List<AndroidPartitionInfo> listOfPartitions)
        {
            const string getPartitionsCommand = "cat /proc/partitions";

            connection.WriteLine(getPartitionsCommand);
            // Output is gathered only until the first receive timeout, so text that arrives after
            // it is not parsed.
            var partitionInfoString = ShellConnection.ReadOneStringUntilTimeout(connection, 100);

            var sizeAndPartitionsMatch = sizeAndPartitionsRegex.Matches(partitionInfoString);
            if (sizeAndPartitionsMatch.Count == 0)
            {
                LogNoPartitionInformationFound(connection, getPartitionsCommand);
                connection.TaskLogger.LogMessage("Table looks like: \n{0}", partitionInfoString);
                return false;
            }

            LogFoundPartitionInformation(connection, sizeAndPartitionsMatch.Count, getPartitionsCommand);
            foreach (Match match in sizeAndPartitionsMatch)
            {
                // /proc/partitions counts 1 KiB blocks, so 65536 becomes 67,108,864 bytes.
                var size = 1024L * long.Parse(match.Groups[1].Value);
                var rawName = match.Groups[2].Value.Trim();

                // Each row's path is rebuilt as /dev/block/<name> so it can match alias entries by
                // suffix. A row with no matching entry becomes a new entry with an empty name.
                UpdateSizeOfPartition(listOfPartitions, "/dev/block/" + rawName, size);
            }

            return true;
        }

        private static bool TryToFillPartitionAliasByMtk(AdbConnection connection, List<AndroidPartitionInfo> resultPartitions)
        {
            const string getPartitionsCommand = "cat /proc/dumchar_info";
            connection.WriteLine(getPartitionsCommand);

            var partitionInfoString = ShellConnection.ReadOneStringUntilTimeout(connection, 50);
            var aliasPartitionsMatch = mtkTableRegex.Matches(partitionInfoString);
            if (aliasPartitionsMatch.Count == 0)
            {
                LogNoPartitionInformationFound(connection, getPartitionsCommand);
                return false;
            }

            LogFoundPartitionInformation(connection, aliasPartitionsMatch.Count, getPartitionsCommand);

            foreach (Match match in aliasPartitionsMatch)
            {
                var rawName = match.Groups[1].Value;
                var partitionFile = match.Groups[2].Value;

                UpdateNameOfPartition(resultPartitions, partitionFile, rawName);
            }
            return true;
        }

        private static bool TryParseMtdOrEmmcPartitionTable(AdbConnection connection, string getTableCommand, List<AndroidPartitionInfo> resultPartitions)
        {
            connection.WriteLine(getTableCommand);

            var mtdOrEmmcPartitionsMatch = mtdAndEmmcTableRegex.Matches(ShellConnection.ReadOneStringUntilTimeout(connection, 50));
            if (mtdOrEmmcPartitionsMatch.Count == 0)
            {
                LogNoPartitionInformationFound(connection, getTableCommand);
                return false;
            }

            LogFoundPartitionInformation(connection, mtdOrEmmcPartitionsMatch.Count, getTableCommand);
            foreach (Match match in mtdOrEmmcPartitionsMatch)
            {
                // The captured number is the trailing number of the "mtdN"/"mmcblk0pN" style label,
                // and is mapped onto mmcblk0 partition N.
                var numberPartition = int.Parse(match.Groups[1].Value);
                var rawName = match.Groups[2].Value;

                UpdateNameOfPartition(resultPartitions, "/dev/block/mmcblk0p" + numberPartition, rawName);
            }

            return true;
        }

        private static bool TryToFillPartitionAliasByMtd(AdbConnection connection, List<AndroidPartitionInfo> resultPartitions)
        {
            const string getMtdPartitionsCommand = "cat /proc/mtd";
            return TryParseMtdOrEmmcPartitionTable(connection, getMtdPartitionsCommand, resultPartitions);
        }

        private static bool TryToFillPartitionAliasByEmmc(AdbConnection connection, List<AndroidPartitionInfo> resultPartitions)
        {
            const string getEmmcPartitionsCommand = "cat /proc/emmc";
            return TryParseMtdOrEmmcPartitionTable(connection, getEmmcPartitionsCommand, resultPartitions);
        }

        private static bool TryToFillPartitionAliasByNameMapping(AdbConnection connection, List<AndroidPartitionInfo> resultPartitions)
        {
            // The shell expands the wildcard to every platform directory, so links from all of
            // them are collected.
            connection.WriteLine(@"ls -al /dev/block/platform/*/by-name");
            var partitionInfoString = ShellConnection.ReadOneStringUntilTimeout(connection, 50);
            var aliasPartitionsMatch = partitionNameToLocationMapRegex.Matches(partitionInfoString);
            if (aliasPartitionsMatch.Count != 0)
            {
                LogFoundPartitionInformation(connection, aliasPartitionsMatch.Count, @"ls -al /dev/block/platform/*/by-name");
                foreach (Match match in aliasPartitionsMatch)
                {
                    var rawName = match.Groups[1].Value.Trim();
                    var location = match.Groups[2].Value.Trim();
                    // Each link is added directly with size 0. The later size pass finds it by its
                    // target path.
                    resultPartitions.Add(new AndroidPartitionInfo(location, rawName, 0L));
                }
                return true;
            }

            LogNoPartitionInformationFound(connection, "ls -al /dev/block/platform/*/by-name");
            return false;
        }

        /// <summary>
        /// Matches by suffix and renames only the first entry found. With no match it adds a new
        /// entry with size 0, which GetFileSystemInformation drops unless a size is filled in
        /// later.
        /// </summary>
        private static void UpdateNameOfPartition(List<AndroidPartitionInfo> partitions, string partitionFile, string newName)
        {
            var suitableElement = partitions.FirstOrDefault(info => info.FilePath.EndsWith(partitionFile));
            if (suitableElement != null)
            {
                suitableElement.Name = newName;
                return;
            }
            partitions.Add(new AndroidPartitionInfo(partitionFile, newName, 0L));
        }

        /// <summary>
        /// Works like UpdateNameOfPartition but for size: the first entry whose path ends with
        /// partitionFile takes the size, otherwise a nameless entry is added.
        /// </summary>
        private static void UpdateSizeOfPartition(List<AndroidPartitionInfo> partitions, string partitionFile, long newSize)
        {
            var suitableElement = partitions.FirstOrDefault(info => info.FilePath.EndsWith(partitionFile));
            if (suitableElement != null)
            {
                suitableElement.Size = newSize;
                return;
            }
            partitions.Add(new AndroidPartitionInfo(partitionFile, string.Empty, newSize));
        }
    }

    /// <summary>
    /// A node of the partition tree: a block device path, an alias name (empty when no alias source
    /// supplied one) and a size in bytes, linked to its parent and its children.
    /// </summary>
    public class AndroidPartitionInfo
    {
        public readonly List<AndroidPartitionInfo> ChildrenPartitions = new List<AndroidPartitionInfo>();

        /// <summary>
        /// Passing a parent links the nodes both ways at construction by appending this node to the
        /// parent's ChildrenPartitions.
        /// </summary>
        public AndroidPartitionInfo(string filePath, string name, long size, AndroidPartitionInfo parentPartition = null)
        {
            FilePath = filePath;
            Name = name;
            ParentPartition = parentPartition;
            Size = size;
            ParentPartition = parentPartition;
            if (ParentPartition != null)
            {
                ParentPartition.ChildrenPartitions.Add(this);
            }
        }

        public string FilePath { get; private set; }
        public string Name { get; set; }
        public long Size { get; set; }
        public AndroidPartitionInfo ParentPartition { get; private set; }

        /// <summary>
        /// Links an existing node below this one by setting its parent and appending it to
        /// ChildrenPartitions. Because ParentPartition has a private setter, this method and the
        /// constructor are the only ways to set it.
        /// </summary>
        public void AddChild(AndroidPartitionInfo childPartitionInfo)
        {
            var lastParent = childPartitionInfo.ParentPartition;
            childPartitionInfo.ParentPartition = this;
            ChildrenPartitions.Add(childPartitionInfo);
        }
    }

}
