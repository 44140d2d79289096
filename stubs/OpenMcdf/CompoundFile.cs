// Stand-in for the OpenMcdf 2.x classes CompoundFile, CFItem, CFStorage and CFStream, built on the
// OpenMcdf 3.3.0 package (RootStorage, Storage, EntryInfo). Only the members 003 StorageWrapper
// calls: open a compound file from a stream, walk its entries, close it.
using System;
using System.IO;

namespace OpenMcdf
{
	/// <summary>
	/// A compound (OLE structured storage) file read from a stream.
	/// </summary>
	public sealed class CompoundFile
	{
		private readonly OpenMcdf.RootStorage root;

		public CompoundFile(Stream stream)
		{
			root = OpenMcdf.RootStorage.Open(stream, StorageModeFlags.None);
			RootStorage = new CFStorage(root);
		}

		public CFStorage RootStorage { get; private set; }

		/// <summary>
		/// Closes the file and the stream it was read from.
		/// </summary>
		public void Close()
		{
			root.Dispose();
		}
	}

	/// <summary>
	/// Entry of a compound file: a storage or a stream.
	/// </summary>
	public abstract class CFItem
	{
	}

	/// <summary>
	/// Stream entry of a compound file.
	/// </summary>
	public sealed class CFStream : CFItem
	{
	}

	/// <summary>
	/// Storage entry of a compound file, holding streams and other storages.
	/// </summary>
	public sealed class CFStorage : CFItem
	{
		private readonly Storage storage;

		internal CFStorage(Storage storage)
		{
			this.storage = storage;
		}

		/// <summary>
		/// Calls action for every entry of this storage, and with recursive for the entries of the
		/// storages below it too, each storage before its own entries.
		/// </summary>
		public void VisitEntries(Action<CFItem> action, bool recursive)
		{
			foreach (var entry in storage.EnumerateEntries())
			{
				if (entry.Type == EntryType.Stream)
				{
					action(new CFStream());
					continue;
				}
				var child = new CFStorage(storage.OpenStorage(entry.Name));
				action(child);
				if (recursive)
					child.VisitEntries(action, true);
			}
		}
	}
}
