/*
 * Runs the agent's command protocol over one TCP connection and keeps the registry of mounted
 * volumes. HandleClientComm reads one uint command code per request and dispatches it to mount,
 * unmount, stop or ping. Leaving that loop for any reason sets Program.TimeToDispose. A mount
 * starts a loopback listener on a free port, then asks ImDisk to create a read-only proxy disk
 * aimed at that port. It then waits until the disk reports a size. deviceListeners is locked on
 * every access because the main thread also drains it during shutdown.
 */
using Fennetor.IO.Server;
using LTR.IO.ImDisk;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;

namespace ImdiskAgent
{
    internal static class ImdiskAgentCmdProcessor
    {
        private static readonly List<DeviceTcpListener> deviceListeners = new List<DeviceTcpListener>();

        private const string ImdiskHostIP = "127.0.0.1";

        /// <summary>
        /// Fallback passed to CreateDevice when the requested sector size is 0.
        /// </summary>
        private const long DefaultSectorSize = 0;

        internal static void HandleClientComm(IoCommandListener listener, TcpClient tcpClient)
        {
            using (tcpClient)
            {
                var stream = tcpClient.GetStream();
                try
                {
                    // One iteration per command; the loop ends only on a failed read, a failed
                    // ping, a stop command or an exception, while mount and unmount failures just
                    // send an error reply.
                    while (true)
                    {
                        uint commandCode = default(uint);
                        if (!ImdiskAgentUtils.ReadUInt(stream, out commandCode))
                        {
                            Program.Logger.LogMessage("Can not read command code");
                            break;
                        }
                        if (commandCode == (uint)IcaCommandCode.Mount)
                        {
                            var device = ProcessMountCommand(stream);
                            if (device == null)
                            {
                                ImdiskAgentUtils.WriteMountResponse(stream, (int)IcaResponseCode.Error, string.Empty);
                            }
                            else
                            {
                                ImdiskAgentUtils.WriteMountResponse(stream, (int)IcaResponseCode.Ok, device.DriveLetter);
                            }
                        }
                        else if (commandCode == (uint)IcaCommandCode.StopImdisk)
                        {
                            bool completed = ProcessCloseImdiskCommand();
                            ImdiskAgentUtils.WriteStopImdiskAgentResponse(stream, completed ? ((int)IcaResponseCode.Ok) : ((int)IcaResponseCode.Error));
                            // Stop ends the session after replying, and the finally block then
                            // triggers agent shutdown.
                            break;
                        }
                        else if (commandCode == (uint)IcaCommandCode.Unmount)
                        {
                            bool completed = ProcessUnmountCommand(stream);
                            ImdiskAgentUtils.WriteStopListenerResponse(stream, completed ? ((int)IcaResponseCode.Ok) : ((int)IcaResponseCode.Error));
                        }
                        else if (commandCode == (uint)IcaCommandCode.Ping)
                        {
                            int value = 0;
                            // Ping echoes the received value back; either a failed read or a
                            // failed write ends the session.
                            if (!ImdiskAgentUtils.ReadPingCmd(stream, out value) || !ImdiskAgentUtils.WritePingResponse(stream, value))
                            {
                                Program.Logger.LogMessage("Can not read Ping command's value");
                                break;
                            }
                        }
                        else
                        {
                            // Unknown codes are only logged and no payload is consumed, so the
                            // next read treats whatever bytes follow as a command code.
                            Program.Logger.LogMessage("Unknown command received: {0}", commandCode);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Error at cmd listener: {0}", ex.Message);
                }
                finally
                {
                    // Set on every exit path, including exceptions, so Main leaves its wait loop
                    // and unmounts everything.
                    Program.TimeToDispose = true;
                }
            }
        }

        private static string LetterToRootPath(string driveLetter)
        {
            // Turns a letter such as "E" into the root path "E:", which is used for mounting and
            // as the unmount key.
            return string.Format("{0}:", driveLetter);
        }

        /// <summary>
        /// Returns the mounted listener, or null when parameters can't be read, no drive letter is
        /// free, the image won't open, CreateDevice throws or the device never reports a size;
        /// failures after registration go through StopVolume.
        /// </summary>
        private static DeviceTcpListener ProcessMountCommand(NetworkStream stream)
        {
            Program.Logger.LogMessage("Device mount command recieved");
            string image = null;
            long offset;
            uint sectorSize;
            ulong volumeSize;
            if (!ImdiskAgentUtils.ReadMountCmd(stream, out image, out offset, out sectorSize, out volumeSize))
            {
                Program.Logger.LogMessage("Can not read mounting parameters");
                return null;
            }
            int portAvailable = ServerUtils.GetAvailablePort();
            string drive = ServerUtils.FindNextAvailableDriveLetter();
            if (string.IsNullOrWhiteSpace(drive))
            {
                Program.Logger.LogMessage("No available drive letters found");
                return null;
            }
            string rootPath = LetterToRootPath(drive);
            Program.Logger.LogMessage("Start mounting drive {0} on port {1}", rootPath, portAvailable);
            // Bound to loopback only; the same address and port are handed to ImDisk below as the
            // proxy target.
            var listener = new DeviceTcpListener(System.Net.IPAddress.Parse(ImdiskHostIP), portAvailable, volumeSize, image);
            if (listener.image == null)
            {
                Program.Logger.LogError("Can not open image handle");
                // Not yet registered or started, with image null, RootPath unset and DeviceNumber
                // still the sentinel, so disposing has nothing else to release.
                using (listener)
                {
                    return null;
                }
            }
            Program.Logger.LogMessage("Tcp listener for {0} created", rootPath);
            lock (deviceListeners)
            {
                deviceListeners.Add(listener);
            }
            // Accepting begins before CreateDevice, so the connection to this port named in
            // CreateDevice can be accepted.
            listener.Start();
            listener.BeginAcceptTcpClient(
                  ImdiskProcessor.AcceptDeviceClientCallback,
                  listener);
            Program.Logger.LogMessage("Tcp listener for {0} started", rootPath);
            try
            {
                ImDiskAPI.CreateDevice(
                    (long)volumeSize,
                  0,
                  0,
                  (uint)((ulong)sectorSize != default(ulong) && sectorSize > 0
                      ? (uint)sectorSize
                      : ImdiskAgentCmdProcessor.DefaultSectorSize),
                    offset,
                    ImDiskFlags.ReadOnly | ImDiskFlags.DeviceTypeHD | ImDiskFlags.TypeProxy | ImDiskFlags.ProxyTypeTCP,
                  string.Format("{0}:{1}", ImdiskHostIP, portAvailable),
                    true,
                    rootPath,
                    ref listener.DeviceNumber,
                    IntPtr.Zero);
                Program.Logger.LogMessage("Imdisk executed. Device number {0}", listener.DeviceNumber);
                // Recorded only after CreateDevice returns, so a listener that failed earlier
                // never tries to remove a mount point in Dispose.
                listener.DriveLetter = drive;
                listener.RootPath = rootPath;
                bool deviceMounted = false;
                // Polls up to 10 times, sleeping one second after each miss, so a device that
                // never reports a positive sector size and disk size is abandoned after about 10
                // seconds.
                for (int cont = 0; cont < 10 && deviceMounted == false; cont++)
                {
                    LTR.IO.ImDisk.DLL.ImDiskCreateData data = ImDiskAPI.QueryDevice(listener.DeviceNumber);
                    deviceMounted = data.BytesPerSector > 0 && data.DiskSize > 0;
                    if (!deviceMounted)
                    {
                        System.Threading.Thread.Sleep(1000);
                    }
                }
                Program.Logger.LogMessage("Root path {0} is {1}mounted", rootPath, deviceMounted ? "" : "not ");
                if (deviceMounted == false)
                {
                    StopVolume(listener);
                    return null;
                }
                return listener;
            }
            catch (Exception)
            {
                // Any exception from creating or querying the device undoes the listener, mount
                // point and device through StopVolume.
                StopVolume(listener);
            }
            return null;
        }

        /// <summary>
        /// Snapshots and clears the registry under the lock, then stops each volume outside it. The
        /// flag becomes true once any StopVolume returns false, and its negation is returned. With
        /// three volumes where one fails the result is false; with none it is true.
        /// </summary>
        internal static bool ProcessCloseImdiskCommand()
        {
            IList<DeviceTcpListener> listeners = null;
            lock (deviceListeners)
            {
                listeners = new List<DeviceTcpListener>(deviceListeners);
                deviceListeners.Clear();
            }
            bool completed = false;
            foreach (var listener in listeners)
            {
                completed |= !StopVolume(listener);
            }
            return !completed;
        }

        /// <summary>
        /// Stops the listener and drops it from the registry, then the using block disposes it,
        /// releasing image, mount point and device. Returns false for a null listener or when any
        /// of this throws.
        /// </summary>
        private static bool StopVolume(DeviceTcpListener listener)
        {
            if (listener == null)
            {
                return false;
            }
            Program.Logger.LogMessage("Stoping volume {0}", listener.RootPath);
            try
            {
                using (listener)
                {
                    listener.Stop();
                    lock (deviceListeners)
                    {
                        // The entry may already be gone when this is called from
                        // ProcessCloseImdiskCommand, which cleared the list first.
                        if (deviceListeners.Contains(listener))
                        {
                            deviceListeners.Remove(listener);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.Logger.LogMessage("Some problems during disk unmounting: {0}", ex.Message);
                return false;
            }
            return true;
        }

        private static bool ProcessUnmountCommand(NetworkStream stream)
        {
            try
            {
                string rootDir;
                if (!ImdiskAgentUtils.ReadStopListenerCmd(stream, out rootDir))
                {
                    Program.Logger.LogMessage("Can not read parameters for unmount command");
                    return false;
                }
                DeviceTcpListener listenerToStop;
                lock (deviceListeners)
                {
                    // Matches case-insensitively, so "e:" finds the volume mounted as "E:"; only
                    // the first match is taken.
                    listenerToStop = deviceListeners.FirstOrDefault(listener => rootDir.Equals(listener.RootPath, StringComparison.InvariantCultureIgnoreCase));
                }
                if (listenerToStop == null)
                {
                    Program.Logger.LogMessage("Listener for {0} not found or already disposed", rootDir);
                    return false;
                }
                return StopVolume(listenerToStop);

            }
            catch (Exception exp)
            {
                // Goes through Trace, which writes only when the agent was started with -trace.
                Program.Logger.Trace("Unexpected problem during unmounting operation: {0}", exp);
            }
            return false;
        }
    }
}
