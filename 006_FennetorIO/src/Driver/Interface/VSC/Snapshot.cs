/*
 * Lists the volume shadow copy snapshots of a file system by calling a native iterator in
 * FSDriver.dll. GetVolumeShadowSnaphot opens the iterator at the file system's offset. It fills
 * one unmanaged buffer with GetFirstVscSnapshot, then GetNextVscSnapshot until a call returns
 * false, and copies each record into a managed Snapshot. Each native call goes through a wrapper
 * that logs a failure and rethrows it.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace Fennetor.IO.Driver.Interface.VSC
{
    public class Snapshot
    {
        /// <summary>
        /// The handle returned here is passed to the first/next calls and must be given to
        /// CloseVscSnapshotIterator when enumeration ends.
        /// </summary>
        [DllImport("FSDriver.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "OpenVscSnapshotIterator")]
        private static extern IntPtr __OpenVscSnapshotIterator([In]IntPtr handle, long offset);

        [DllImport("FSDriver.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CloseVscSnapshotIterator", CharSet = CharSet.Unicode)]
        private static extern void __CloseVscSnapshotIterator([In]IntPtr diskHandle);

        /// <summary>
        /// Returns false when no snapshot was written into the buffer; the result is marshalled as
        /// a one-byte value, not a 4-byte BOOL.
        /// </summary>
        [DllImport("FSDriver.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "GetFirstVscSnapshot", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool __GetFirstVscSnapshot([In]IntPtr vscItPtr, [In, Out]IntPtr buffer);
        
        [DllImport("FSDriver.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "GetNextVscSnapshot", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool __GetNextVscSnapshot([In]IntPtr vscItPtr, [In, Out]IntPtr buffer);

        #region Wrappers...

		/// <summary>
		/// HandleProcessCorruptedStateExceptions lets the catch below see corrupted-state
		/// exceptions such as access violations raised in native code, so they are logged too.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
        private static IntPtr OpenVscSnapshotIterator([In]IntPtr handle, long offset)
		{
            try
            {
                return __OpenVscSnapshotIterator(handle, offset);
			}
            catch (Exception e)
            {
                Configuration.Logger.LogError("IO: ", e);
                // The bare throw rethrows the same exception with its original stack trace.
                throw;
			}
		}

        [HandleProcessCorruptedStateExceptions]
        private static void CloseVscSnapshotIterator([In]IntPtr diskHandle)
		{
            try
            {
                __CloseVscSnapshotIterator(diskHandle);
			}
            catch (Exception e)
            {
                Configuration.Logger.LogError("IO: ", e);
                throw;
			}
		}

        [HandleProcessCorruptedStateExceptions]
        private static bool GetFirstVscSnapshot([In]IntPtr vscItPtr, [In, Out]IntPtr buffer)
		{
            try
            {
                return __GetFirstVscSnapshot(vscItPtr, buffer);
			}
            catch (Exception e)
            {
                Configuration.Logger.LogError("IO: ", e);
                throw;
			}
		}

        [HandleProcessCorruptedStateExceptions]
        private static bool GetNextVscSnapshot([In]IntPtr vscItPtr, [In, Out]IntPtr buffer)
		{
            try
            {
                return __GetNextVscSnapshot(vscItPtr, buffer);
			}
            catch (Exception e)
            {
                Configuration.Logger.LogError("IO: ", e);
                throw;
			}
		}

        /// <summary>
        /// Returns an empty list when the first call finds nothing; otherwise the snapshots are in
        /// the order the native iterator yields them.
        /// </summary>
        internal static IList<Snapshot> GetVolumeShadowSnaphot(DiskHandle diskHandle, DriveFileSystemInfo driveFileSystemInfo)
        {
            IntPtr snapshotEnumerator = OpenVscSnapshotIterator(diskHandle.diskHandle, driveFileSystemInfo.offset);
            // One buffer sized to the marshalled __Snapshot layout is reused for every record;
            // seven inline Unicode strings of 4096 characters take 7 × 8192 = 57344 bytes alone.
            IntPtr snapshotBuffer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(__Snapshot)));
            try
            {
                IList<Snapshot> snapshots = new List<Snapshot>();
                if (!GetFirstVscSnapshot(snapshotEnumerator, snapshotBuffer))
                {
                    return snapshots;
                }
                // PtrToStructure builds a new __Snapshot each time, so later calls that overwrite
                // the buffer leave snapshots already added unchanged.
                snapshots.Add(new Snapshot((__Snapshot)Marshal.PtrToStructure(snapshotBuffer, typeof(__Snapshot))));
                while (GetNextVscSnapshot(snapshotEnumerator, snapshotBuffer))
                {
                    snapshots.Add(new Snapshot((__Snapshot)Marshal.PtrToStructure(snapshotBuffer, typeof(__Snapshot))));
                }
                return snapshots;
            }
            finally
            {
                // Runs on the empty return, the normal return and any exception from the
                // first/next calls, closing the iterator before freeing the buffer it wrote into.
                CloseVscSnapshotIterator(snapshotEnumerator);
                Marshal.FreeHGlobal(snapshotBuffer);
            }
        }

        #endregion

        /// <summary>
        /// Field order, types and sizes must match the native record exactly, because
        /// PtrToStructure reads the buffer sequentially by this layout; changing one field shifts
        /// every field after it.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private class __Snapshot
        {
            public uint StoreIndex;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4096)]
            public string StoreDescriptorIdentifier;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4096)]
            public string ShadowCopyIdentifier;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4096)]
            public string ShadowCopySetIdentifier;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4096)]
            public string VolumeIdentifier;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4096)]
            public string StoreVolumeIdentifier;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4096)]
            public string OperatingMachine;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4096)]
            public string ServiceMachine;

            public SnapshotAttributeFlags Flags;

            public ulong VolumeSize;

            public long CreateTime;

            public uint StoreHasVolume;

            public DriveFileSystemInfo VscFileSystemInfo;
        }

        #region Attributes...

        public uint StoreIndex { get; set; }

        public string StoreDescriptorIdentifier { get; set; }

        public string ShadowCopyIdentifier { get; set; }

        public string ShadowCopySetIdentifier { get; set; }

        public string VolumeIdentifier { get; set; }

        public string StoreVolumeIdentifier { get; set; }

        public string OperatingMachine { get; set; }

        public string ServiceMachine { get; set; }

        public SnapshotAttributeFlags Flags { get; set; }

        public ulong VolumeSize { get; set; }

        public DateTime CreateTime { get; set; }

        public bool StoreHasVolume { get; set; }

        public FileSystem FsInfo { get; set; }

		#endregion

		#region Constructor/Destructor...

		/// <summary>
		/// Leaves every property at its default; snapshots from the driver come through the private
		/// constructor.
		/// </summary>
		public Snapshot() { }

		private Snapshot(__Snapshot snapshot)
		{
			StoreIndex = snapshot.StoreIndex;
			StoreDescriptorIdentifier = snapshot.StoreDescriptorIdentifier;
			ShadowCopyIdentifier = snapshot.ShadowCopyIdentifier;
			ShadowCopySetIdentifier = snapshot.ShadowCopySetIdentifier;
			VolumeIdentifier = snapshot.VolumeIdentifier;
			StoreVolumeIdentifier = snapshot.StoreVolumeIdentifier;
			OperatingMachine = snapshot.OperatingMachine;
			ServiceMachine = snapshot.ServiceMachine;
			Flags = snapshot.Flags;
			VolumeSize = snapshot.VolumeSize;
			// The native value is read as a Windows FILETIME (100-nanosecond ticks since 1601
			// UTC); FromFileTime returns local time and throws ArgumentOutOfRangeException for a
			// negative value.
			CreateTime = DateTime.FromFileTime(snapshot.CreateTime);
			// Any nonzero value, not only 1, becomes true.
			StoreHasVolume = snapshot.StoreHasVolume != 0;
			FsInfo = new FileSystem(snapshot.VscFileSystemInfo);
		}

		/// <summary>
		/// CreateTime is formatted with the current culture, so the text differs between machines.
		/// </summary>
		public override string ToString()
		{
			return string.Format("Snapshot from {0}", CreateTime);
		}

		#endregion
    }
}
