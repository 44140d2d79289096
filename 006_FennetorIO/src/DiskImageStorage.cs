/*
 * Keeps a process-wide registry of opened disk images so that a path can be resolved to the file
 * system and disk handle that serve it. A single volatile instance holds three concurrent maps:
 * drive letter to partition, partition id to partition, and disk id to the registered disk with
 * its handle. Register fills all three maps from a disk and its partitions, and Unregister removes
 * those entries and disposes the handle. GetDiskImage resolves a virtual path by id, or an
 * ordinary path by its first character, and opens and registers an unknown drive on demand.
 * Initialize must run first, because before it every call returns null or does nothing.
 */
namespace Fennetor.IO {
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

    using Fennetor.IO.Driver.Interface;

    public sealed class DiskImageStorage: IDisposable {
        /// <summary>
        /// The static methods copy this into a local with a type pattern before using it, so an
        /// Unitialize on another thread cannot null it partway through those calls.
        /// </summary>
        private static volatile DiskImageStorage Instance;

        /// <summary>
        /// Keys are compared case-insensitively and are also lowercased by PrepairLetter before
        /// every insert and lookup.
        /// </summary>
        private ConcurrentDictionary<string, Tuple<FileSystem, DiskHandle>> letterToPartition
            = new ConcurrentDictionary<string, Tuple<FileSystem, DiskHandle>>(StringComparer.InvariantCultureIgnoreCase);

        private ConcurrentDictionary<int, Tuple<FileSystem, DiskHandle>> guidToPartition
            = new ConcurrentDictionary<int, Tuple<FileSystem, DiskHandle>>();

        /// <summary>
        /// Owns the disk handles, which are disposed only through Unregister or Dispose.
        /// </summary>
        private ConcurrentDictionary<int, RegisteredDiskItem> registredDiskHandle
            = new ConcurrentDictionary<int, RegisteredDiskItem>();

        /// <summary>
        /// Remembers which partition ids and letters a disk added, so that Unregister removes
        /// exactly those map entries. A null partition list gives empty lists, and null or empty
        /// letters are dropped.
        /// </summary>
        private class RegisteredDiskItem: IDisposable {

            public int                  Id          { get; private set; }

            public DiskHandle           DiskHandle  { get; private set; }

            public IList<int>           PartitionIds { get; private set; }

            public IList<string>        PartitionLetters { get; private set; }

            public RegisteredDiskItem(int diskId, DiskHandle diskHandle, IList<FileSystem> partitions) {
                this.Id = diskId;
                this.DiskHandle = diskHandle;
                this.PartitionIds = partitions != null ? partitions.Select(p => p.Guid).ToList() : new List<int>();
                this.PartitionLetters = partitions != null ? partitions.Select(p => p.DriveLetter).Where(letter => !String.IsNullOrEmpty(letter)).ToList() : new List<string>();
            }

            #region IDisposable Members

            /// <summary>
            /// Setting the handle to null after disposing it makes a second Dispose do nothing.
            /// </summary>
            public void Dispose() {
                if (this.DiskHandle != null) {
                    this.DiskHandle.Dispose();
                    this.DiskHandle = null;
                }
            }

            #endregion
        }

        private DiskImageStorage() {
        }

        public static void Initialize() {
            // Disposing the old instance first disposes all of its registered handles before the
            // empty replacement is published.
            Unitialize();
            Instance = new DiskImageStorage();
        }

        public static void Unitialize() {
            if (Instance != null) {
                DiskImageStorage.Instance.Dispose();
                DiskImageStorage.Instance = null;
            }
        }

        public static Tuple<FileSystem, DiskHandle> GetDiskImage(string path) {
            if (Instance is not DiskImageStorage instance) {
                return null;
            }

            path = Utils.NormalizeFilePath(path);
            if (String.IsNullOrEmpty(path))
                return null;

            if (Path.IsUncPath(path))
                return null;

            if (Utils.IsPathVirtual(path)) {
                int diskGuid;
                string partitionGuid;
                // Virtual paths carry ids instead of a letter, and only the parsed disk id is used
                // as the key into guidToPartition.
                if (!Utils.ParseNativeFilepath(path, out diskGuid, out partitionGuid)) {
                    Configuration.Logger.Trace("Invalid virtual filepath format: '{0}'", path);
                    return null;
                }

                Tuple<FileSystem, DiskHandle> result;
                if (!instance.guidToPartition.TryGetValue(diskGuid, out result)) {
                    Configuration.Logger.Trace("Partition with ID {0} is not registered", diskGuid);
                    return null;
                }

                return result;
            }

            // Ordinary paths are keyed by their first character, so a normalized "C:\data" looks
            // up "c". A miss falls through to opening that drive.
            var driveLetter = PrepairLetter(path[0]);
            Tuple<FileSystem, DiskHandle> result2;
            if (!instance.letterToPartition.TryGetValue(driveLetter, out result2)) {
                Configuration.Logger.Trace("Partition with drive letter '{0}' is not registered", driveLetter);
                return TryToRegister(driveLetter);
            }

            return result2;
        }

        static private Tuple<FileSystem, DiskHandle> TryToRegister(string driveLetter) {
			if (Instance is not DiskImageStorage instance) {
				return null;
			}

			var diskHandle = new DiskHandle($"{driveLetter}:");

            // Only the first partition of the opened drive is used. If there is none, the handle
            // is disposed here, since nothing else owns it.
            var partition = diskHandle.Drives.FirstOrDefault();
            if (partition == null) {
                diskHandle.Dispose();
                return null;
            }

            // New ids are placed above the existing ones. With no letters registered the partition
            // gets Math.Max(0x3FFFFFFF, 0x3FFFFFFF + 1) = 0x40000000, and the next one gets
            // 0x40000001. Only partitions in the letter map are counted, and the disk id below
            // follows the same rule over the registered disk ids.
            var maxPartitionGuid = instance.letterToPartition.Any() ? instance.letterToPartition.Values.Select(pair => pair.Item1).Max(partition => partition.Guid) : 0x3FFFFFFF;
            partition.Guid = Math.Max(0x3FFFFFFF, maxPartitionGuid + 1);
            partition.DriveLetter = driveLetter;
            var maxDiskHandleId = instance.registredDiskHandle.Any() ? instance.registredDiskHandle.Keys.Max() : 0x3FFFFFFF;
            Register(Math.Max(0x3FFFFFFF, maxDiskHandleId + 1), diskHandle, new FileSystem[] { partition });
			// Reading the entry back gives null when Register added no letter entry. That happens
			// when the disk id was already taken and Register disposed the handle, or when the
			// letter was already present.
			if (!instance.letterToPartition.TryGetValue(PrepairLetter(driveLetter), out var partitionInfo)) {
                Configuration.Logger.Trace("Partition with drive letter '{0}' cannot be processed", driveLetter);
            }

            return partitionInfo;
        }

        public static void Unregister(int diskId) {
            if (Instance is not DiskImageStorage instance)
                return;

            if (!instance.registredDiskHandle.TryRemove(diskId, out var registeredDiskItem))
                return;

            // Disposing the item disposes its handle only after the map entries that point at it
            // have been removed.
            using (registeredDiskItem) {
                foreach (var id in registeredDiskItem.PartitionIds) {
                    instance.guidToPartition.TryRemove(id, out var _);
                }

                foreach (var letter in registeredDiskItem.PartitionLetters) {
                    if (!String.IsNullOrEmpty(letter)) {
                        instance.letterToPartition.TryRemove(PrepairLetter(letter), out var _);
                    }
                }
            }
        }

        private static string PrepairLetter(string driveLetter) {
            return driveLetter.ToLowerInvariant();
        }

        private static string PrepairLetter(char driveLetter) {
            return PrepairLetter(driveLetter.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        public static DiskHandle GetHandleByDiskId(int diskId) {
			if (Instance is not DiskImageStorage instance) {
				return null;
			}

			// Returns null for an unknown id or when there is no instance.
			return instance.registredDiskHandle.TryGetValue(diskId, out var diskItem) ? diskItem.DiskHandle : null;
        }

        public static void Register(int diskId, DiskHandle diskHandle, IList<FileSystem> partitions) {
            if (Instance == null)
                return;

            // With an empty partition list nothing is registered and the handle stays with the
            // caller.
            if (!partitions.Any())
                return;

            if (diskHandle == null)
                return;

            // On a duplicate id the caller's handle is disposed, because no entry will own it, and
            // none of the partitions are added.
            if (!Instance.registredDiskHandle.TryAdd(diskId, new RegisteredDiskItem(diskId, diskHandle, partitions))) {
                using (diskHandle) {
                    Configuration.Logger.Trace("DiskHandle with the same '{0}' ID is already registered", diskId);
                }
                return;
            }

            foreach (var item in partitions) {
                Register(diskHandle, item);
            }
        }

        private static void Register(DiskHandle diskHandle, FileSystem fileSystem) {
            if (fileSystem == null)
                return;

            var driveLetter = fileSystem.DriveLetter;
            var added = false;
			if (!String.IsNullOrEmpty(driveLetter)) {
                added = Instance.letterToPartition.TryAdd(PrepairLetter(driveLetter), new Tuple<FileSystem, DiskHandle>(fileSystem, diskHandle));
                if (!added) {
                    Configuration.Logger.Trace("Letter '{0}' is already registered", driveLetter);
                }
            }
            // The non-short-circuit | always attempts the id insert. The message is logged only
            // when neither insert succeeded, or when there was no letter and the id insert failed.
            added = Instance.guidToPartition.TryAdd(fileSystem.Guid, new Tuple<FileSystem, DiskHandle>(fileSystem, diskHandle)) | added;
            if (!added) {
                Configuration.Logger.Trace("Partition with the same '{0}' ID is already registered", fileSystem.Guid);
            }
        }

		public void Dispose() {
			letterToPartition.Clear();
			guidToPartition.Clear();
			// Exchange atomically swaps in an empty map, which detaches the handles to be disposed
			// from the live instance. They are then disposed in descending disk id order.
			var registredItemsForDisposing = Interlocked.Exchange(ref registredDiskHandle, new ConcurrentDictionary<int, RegisteredDiskItem>()).Values;
			foreach (var item in registredItemsForDisposing.OrderByDescending(item => item.Id)) {
				item.DiskHandle?.Dispose();
			}
		}
    }
}
