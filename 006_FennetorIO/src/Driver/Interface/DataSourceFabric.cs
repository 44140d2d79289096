/*
 * Builds an opened IDataSource for a memory-related file, picking the reader from the path:
 * hibernation files, page files and other RAM images each go through their own opener. The two
 * public overloads differ only in whether a page file path or a DiskHandle is supplied, and both
 * end in the private overload. That overload applies a final Open() check and disposes and drops
 * any source that fails it. The hibernation and byte-stream openers first try the path directly
 * and fall back to resolving it through DiskHelper.
 */
using System;
using System.Linq;
using Fennetor.IO.Driver.Interface;
using Fennetor.IO.Driver.Native;

namespace Fennetor.IO.Driver.Interface
{
    static public class DataSourceFabric
    {
        public static IDataSource CreateRamDataSource(String memImagePath, String pagefilePath = "", bool isKernelSpaceEnabled = true)
        {
            return CreateRamDataSource(memImagePath, pagefilePath, null, isKernelSpaceEnabled);
        }

        public static IDataSource CreateRamDataSource(
            String memImagePath, DiskHandle diskHandle = null, bool isKernelSpaceEnabled = true)
        {
            return CreateRamDataSource(memImagePath, string.Empty, diskHandle, isKernelSpaceEnabled);
        }

        private static IDataSource CreateRamDataSource(String memImagePath, String pagefilePath = "", DiskHandle diskHandle = null, bool isKernelSpaceEnabled = true)
        {
            IDataSource ret = null;
            // The match is a case-sensitive substring test on the whole path, so "C:\hiberfil.sys"
            // takes this branch while "C:\HIBERFIL.SYS" falls through to the RAM image branch;
            // pagefilePath and diskHandle are used only in that last branch.
            if (memImagePath.Contains("hiberfil"))
            {
                ret = TryToOpenHiberfilStream(memImagePath);
            }
            else if (memImagePath.Contains("pagefile"))
			{
                ret = TryToOpenByteStream(memImagePath);
			}
			else
			{
                ret = RamImageHandle.Open(memImagePath, pagefilePath, diskHandle, isKernelSpaceEnabled);
			}
            // The result of every branch is confirmed here; a source that fails Open() is disposed
            // through the empty using block and the caller gets null.
            if (ret != null && !ret.Open())
            {
                using (ret) { }
                ret = null;
            }
            return ret;
        }

        private static IDataSource TryToOpenHiberfilStream(String filepath)
        {
            IDataSource ret = new HiberfilHandle(filepath);
            // A direct open is tried first; only when it fails is the path resolved through the
            // disk layer.
            if (ret.Open())
            {
                return ret;
            }
            ret.Dispose();
            ret = null;

            IFileInfo pathInfo = DiskHelper.ConstructNativeFilepath(filepath);
            if (pathInfo == null)
            {
                Configuration.Logger.LogMessage(string.Format("Can not open Hiberfil '{0}' in raw mode", filepath));
                return null;
            }

            String cleanedFilepath = Utils.CleanFilepath(pathInfo.FullName);
            // The resolved entry is cast to VirtualFileInfo so its disk handle and the cleaned
            // path can build a handle that reads the file through the disk image; any other
            // IFileInfo type throws InvalidCastException here.
            return new HiberfilHandle(((VirtualFileInfo)pathInfo).diskHandle, cleanedFilepath);
        }

        private static IDataSource TryToOpenByteStream(String filepath)
		{
            IDataSource ret = new ImageHandle(filepath);
            if (ret.Open())
            {
                return ret;
            }
            ret.Dispose();
            ret = null;

            using (IFileInfo pathInfo = DiskHelper.ConstructNativeFilepath(filepath))
            {
                if (pathInfo == null)
                {
                    Configuration.Logger.LogMessage(
                        string.Format("Can not open data source {0} in raw mode", filepath));
                    return null;
                }
                // This fallback returns the raw read stream of the resolved file rather than an
                // ImageHandle.
                return pathInfo.OpenRead();
            }
		}
    }
}
