using System;
using System.Runtime.InteropServices;

namespace Fennetor.IO
{
    /// <summary>
    /// Turns off the WOW64 file system redirection of a 32-bit process on 64-bit Windows while the
    /// object lives, so system folders are seen as they are. Elsewhere it does nothing.
    /// </summary>
    public sealed class FileSystemRedirector : IDisposable
    {
        private IntPtr oldValue;
        private bool disabled;

        public FileSystemRedirector(string path)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT || Environment.Is64BitProcess || !Environment.Is64BitOperatingSystem)
            {
                return;
            }
            disabled = Wow64DisableWow64FsRedirection(out oldValue);
        }

        public void Dispose()
        {
            if (disabled)
            {
                Wow64RevertWow64FsRedirection(oldValue);
                disabled = false;
            }
        }

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool Wow64DisableWow64FsRedirection(out IntPtr oldValue);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool Wow64RevertWow64FsRedirection(IntPtr oldValue);
    }
}
