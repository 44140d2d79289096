using System;
using Fennetor.IO.Driver.Interface;

namespace Fennetor.IO.Driver.Native
{
    /// <summary>
    /// Decompressed content of a Windows hibernation file (hiberfil.sys), on the host or inside a
    /// disk image. Decompression is done by the native driver, which is not present here, so the
    /// handle never opens and reads nothing.
    /// </summary>
    public sealed class HiberfilHandle : IDataSource
    {
        private readonly string path;

        public HiberfilHandle(string path)
        {
            this.path = path;
        }

        public HiberfilHandle(DiskHandle diskHandle, string cleanedPath)
        {
            path = cleanedPath;
        }

        public long Position => 0;

        public bool Open()
        {
            Configuration.Logger.LogMessage("Hibernation file '{0}' can not be decompressed: the native driver is not available", path);
            return false;
        }

        public int Read(byte[] buffer, int count)
        {
            return -1;
        }

        public long Seek(long offset)
        {
            return -1;
        }

        public long Size()
        {
            return 0;
        }

        public void Dispose()
        {
        }
    }
}
