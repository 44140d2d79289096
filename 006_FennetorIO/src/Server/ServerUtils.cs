/*
 * Wraps the ImDisk API calls the server needs and turns their exceptions into log entries and
 * boolean or empty results. It also hands out loopback ports for helper processes. CheckImdisk
 * loads the driver and helper service, confirms the driver version and sets the forced-dismount
 * flag for later API calls. The removal helpers tell Explorer a drive is gone and then remove the
 * mount point or device. GetAvailablePort keeps a process-wide record of the ports it has already
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.ComponentModel;
using System.Globalization;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Collections;

using LTR.IO.ImDisk;

namespace Fennetor.IO.Server
{
    public static class ServerUtils
    {
        /// <summary>
        /// Declared with ANSI marshalling, so the path goes out as a narrow string; SHCNF_PATH
        /// tells the shell that item1 is a path.
        /// </summary>
        [DllImport("Shell32.dll", EntryPoint = "SHChangeNotify", CharSet = CharSet.Ansi)]
        private static extern int SHChangeNotify(int eventId, uint flags, [In] [MarshalAs(UnmanagedType.LPStr)]
    string item1, IntPtr item2);

        private const uint SHCNF_PATH = 0x00000001;
        private const int SHCNE_DRIVEREMOVED = 0x00000080;

        static readonly Random portRand = new Random(DateTime.Now.Millisecond); // It's ok to be simple here
        /// <summary>
        /// Grows by one entry for each port returned and is never cleared, so a port is returned at
        /// most once per process.
        /// </summary>
        static readonly IList<int> usedPorts = new List<int>();
        static readonly object availablePortLock = new object();

        /// <summary>
        /// ImDiskAPI returns the NUL character when no letter is free, and that case becomes an
        /// empty string; otherwise the result is the letter alone, such as F, with no colon.
        /// </summary>
        public static string FindNextAvailableDriveLetter()
        {
            char drive = ImDiskAPI.FindFreeDriveLetter();
            return (drive != '\0') ? drive.ToString(CultureInfo.InvariantCulture) : string.Empty;
        }

        private static Fennetor.IO.Driver.IIoLogger Logger
        {
            get
            {
                return Configuration.Logger;
            }
        }

        /// <summary>
        /// Always returns true, so the real test of the install is the version check in
        /// CheckImdisk.
        /// </summary>
        private static bool LoadDriveSafe()
        {
            try
            {
                ImDiskAPI.LoadDriver();
            }
            catch (Exception)
            {
                Logger.Trace("Imdisk is not installed or already running");
            }
            return true;
        }

        private static bool LoadImdiskServiceSafe()
        {
            try
            {
                ImDiskAPI.LoadHelperService();
            }
            catch (Exception e)
            {
                Logger.Trace("Imdisk service: {0}", e);
            }
            return true;
        }

        /// <summary>
        /// Returns true only when the driver version check passes; a mismatch or any exception
        /// returns false. Success also sets ImDiskAPI.APIFlags to ForceDismount, which stays set
        /// for later ImDiskAPI calls.
        /// </summary>
        public static bool CheckImdisk()
        {
            try
            {
                LoadDriveSafe();
                LoadImdiskServiceSafe();
                using (ImDiskControl imControl = new ImDiskControl())
                {
                    if (imControl.CheckDriverVersion())
                    {
                        ImDiskAPI.APIFlags = LTR.IO.ImDisk.DLL.ImDiskAPIFlags.ForceDismount;
                        return true;
                    }
                }                
            }
            catch (Win32Exception win32Exception)
            {
                Logger.LogMessage("CheckImdisk error: code {0}, message {1}", win32Exception.NativeErrorCode, win32Exception.Message);
            }
            catch (Exception ex)
            {
                Logger.LogMessage("CheckImdisk error: Unknown error happens, message {0}", ex.Message);
            }
            return false;
        }

        private static void NotifyExplorerToRemoveDrive(string mountPoint)
        {
            try
            {
                // Trims any trailing separators and appends exactly one backslash, so E:, E:\ and
                // E:/ all become E:\.
                mountPoint = string.Format("{0}\\", mountPoint.TrimEnd(new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar }));
                SHChangeNotify(SHCNE_DRIVEREMOVED, SHCNF_PATH, mountPoint, IntPtr.Zero);
            }
            catch (Exception)
            {
                Logger.LogError("Can not refresh Explorer drive list");
            }
        }

        public static void RemoveMountPointSafe(string mountPoint)
        {
            try
            {
                // Explorer is notified before the mount point is removed; an exception from either
                // step is logged and not rethrown.
                NotifyExplorerToRemoveDrive(mountPoint);
                ImDiskAPI.RemoveMountPoint(mountPoint);
            }
            catch (Exception e)
            {
                Logger.LogError("Can not remove mount point '{0}'. Error: {1}", mountPoint, e.Message);
            }
        }

        public static void ForceRemoveDeviceSafe(uint deviceNumber)
        {
            try
            {
                ImDiskAPI.RemoveDevice(deviceNumber);
            }
            catch (Exception e)
            {
                Logger.LogError("Can not unmount drive {0}. Error: {1}", deviceNumber, e.Message);
            }
        }


        /// <summary>
        /// Loops until a random unprivileged port is found that was not handed out before and has
        /// no active TCP connection or listener.
        /// </summary>
        public static int GetAvailablePort()
        {
            while (true) // Wait until lock will be released
            {
                lock (availablePortLock)
                {
                    // Ports below 1024 need privileges to listen on.
                    int nextPort = portRand.Next(1024, 65535);
                    // A port already handed out is skipped even if it is free now. continue leaves
                    // the lock block, which releases the lock before the next attempt.
                    if (usedPorts.Contains(nextPort))
                    {
                        continue;
                    }
                    bool endPoinIsFree = true;
                    System.Net.NetworkInformation.TcpConnectionInformation[] connections = 
                        System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpConnections();
                    // Both listeners and active connections are checked, since either one holds
                    // the port locally.
                    if (System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners().Any(endPoint => endPoint.Port == nextPort))
                    {
                        continue;
                    }

                    for (int i = 0; i < connections.Length; i++)
                    {
                        if (connections[i].LocalEndPoint.Port == nextPort)
                        {
                            endPoinIsFree = false;
                            break;
                        }
                    }
                    if (endPoinIsFree)
                    {
                        // The port is recorded before returning, so a concurrent caller, which
                        // must wait for this lock, cannot receive the same port.
                        usedPorts.Add(nextPort);
                        return nextPort;
                    }
                }
            }
        }
    }
}
