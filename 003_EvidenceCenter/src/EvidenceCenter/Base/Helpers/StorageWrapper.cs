namespace EvidenceCenter.Base.Helpers
{
    using System;
    using System.Collections.Generic;

    using Fennetor.IO;

    using OpenMcdf;

    /// <summary>
    /// This class wraps the CFB Storage class to make it IDisposable and have additional functionality.
    /// Use this class in a 'using' block to make sure the file stream is closed at the end of the scope.
    /// </summary>
    public class StorageWrapper : IDisposable
    {
        private CompoundFile compoundFile;

        /// <summary>
        /// The CompoundFile takes the stream over; disposing this wrapper closes the compound file.
        /// </summary>
        public StorageWrapper(Stream stream)
        {
            this.compoundFile = new CompoundFile(stream);
        }

        /// <summary>
        /// The file is opened read-only but with FileShare.ReadWrite, so other processes may keep
        /// writing to it while it is being read.
        /// </summary>
        public StorageWrapper(string filePath) : this(FileStream.Create(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
        {
        }

        public CFStorage RootStorage
        {
            get
            {
                return this.compoundFile.RootStorage;
            }
        }

        /// <summary>
        /// Returns a list of streams.
        /// </summary>
        /// <param name="recursive">A flag indicating whether all child storages in the tree should also be inspected. Default is true.</param>
        /// <returns>A list of streams.</returns>
        public IList<CFStream> StreamItems(bool recursive = true)
        {
            // Collects only stream entries; storages are walked through but never added. An empty
            // compound file yields an empty list.
            IList<CFStream> items = new List<CFStream>();
            this.RootStorage.VisitEntries(
                item =>
                    {
                        var streamItem = item as CFStream;
                        if (streamItem != null)
                        {
                            items.Add(streamItem);
                        }
                    },
                recursive);
            return items;
        }

        public void Dispose()
        {
            // Dispose can be called more than once; after the first call the field is null and
            // later calls return at once.
            if (this.compoundFile == null)
            {
                return;
            }

            this.compoundFile.Close();
            this.compoundFile = null;
        }
    }
}
