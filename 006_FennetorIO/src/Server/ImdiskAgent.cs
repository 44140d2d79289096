/*
 * Manages one helper process shared by every server instance and mounts partitions of a disk image
 * through it over a loopback TCP connection. The static constructor launches the helper once.
 * StartServer checks the ImDisk install, pings or restarts the helper, wraps each found drive in a
 * FileSystem and asks the helper to mount them all. Dispose asks the helper to unmount the
 * recorded mount points. ImdiskAgentWrapper owns the child process and socket, all use of the
 * shared wrapper goes through imdiskAccessorLock, and imdiskAgentInitializeLock is taken outside
 * it when a new wrapper is built. ImdiskAgentUtils defines the request and reply bytes that both
 * ends of the connection use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Fennetor.IO.Server
{
    /// <summary>
    /// Each instance keeps its own partition list, while the helper wrapper is static and shared,
    /// so one unresponsive helper affects every instance until it is restarted.
    /// </summary>
    public class AbstractDeviceServer : IDisposable
    {
        private const string imdiskAgentName = "ImdiskAgent.exe";


        #region IMAGE STATE AREA

        /// <summary>
        /// Taken only in StartImdiskAgent and always outside imdiskAccessorLock, so within this
        /// class the two locks are acquired in one fixed order.
        /// </summary>
        private static readonly object imdiskAgentInitializeLock = new object();
        private static readonly object imdiskAccessorLock = new object();
        /// <summary>
        /// Volatile so the unlocked null check in CheckOrRestartImdiskAgent reads the latest
        /// wrapper; null means no usable helper.
        /// </summary>
        private static volatile ImdiskAgentWrapper imdiskAgent = null;

        /// <summary>
        /// Builds a fresh wrapper and keeps it only if a ping round trip succeeds; otherwise the
        /// wrapper is disposed and the field is left null. The field is replaced without disposing
        /// whatever was stored in it before.
        /// </summary>
        private static void StartImdiskAgent()
        {
            lock (imdiskAgentInitializeLock)
            {
                lock (imdiskAccessorLock)
                {
                    imdiskAgent = new ImdiskAgentWrapper();
                    // A wrapper whose constructor failed has a null process or socket, and Pulse
                    // then returns false, so this single check also catches a failed startup.
                    if (!imdiskAgent.Pulse())
                    {
                        // using disposes the wrapper's TCP client and process object right after
                        // the log call.
                        using (imdiskAgent)
                        {
                            Configuration.Logger.LogMessage("Imdisk failed to initialize");
                        }
                        imdiskAgent = null;
                    }
                }
            }
        }

        #endregion

        #region AbstractDeviceServer Members

        /// <summary>
        /// Returns the live list, so it reflects the most recent StartServer call and is empty
        /// before any call.
        /// </summary>
        public IEnumerable<Driver.Interface.FileSystem> Volumes()
        {
            return partions;
        }

        /// <summary>
        /// Runs once, before the type is first used; a failure here only leaves the field null, and
        /// CheckOrRestartImdiskAgent retries later.
        /// </summary>
        static AbstractDeviceServer()
        {
            StartImdiskAgent();
        }

        private IList<Driver.Interface.FileSystem> partions = new List<Driver.Interface.FileSystem>();

        #endregion

        /// <summary>
        /// Returns true when a helper answers a ping, restarting it if needed. The first null test
        /// runs without the lock, so the locked block tests again. A helper that fails the ping is
        /// disposed and cleared, a new one is started, and the result is whether the field ended up
        /// non-null.
        /// </summary>
        private static bool CheckOrRestartImdiskAgent()
        {
            if (imdiskAgent != null)
            {
                lock (imdiskAccessorLock)
                {
                    if ((imdiskAgent == null) //Afterwards
                        || !imdiskAgent.Pulse()) // Checks that imdisk agent is still responding
                    {
                        using (imdiskAgent)
                        {
                            Configuration.Logger.LogMessage("ImdiskAgent is not responding.");
                        }
                        imdiskAgent = null;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            // Reached both when the field was null on entry and after a dead helper was cleared;
            // the message is skipped if another thread has already installed a new wrapper.
            if (imdiskAgent == null) 
            {
                Configuration.Logger.LogMessage("ImdiskAgent is not connected. Trying to reinitialize");
            }
            StartImdiskAgent();
            if (imdiskAgent == null)
            {
                Configuration.Logger.LogMessage("Imdisk failed to initialize");
            }
            return (imdiskAgent != null);
        }


        /// <summary>
        /// Returns true only when the ImDisk checks pass, a helper is reachable, at least one drive
        /// was given, the helper accepted the mount batch, and afterward at least one partition
        /// reports a non-empty ImdiskMountPoint. Each call replaces the partition list, so an
        /// earlier call's list is no longer reachable through Volumes or Dispose.
        /// </summary>
        public bool StartServer(string imagePath, IEnumerable<Driver.Interface.DriveFileSystemInfo> foundDrives)
        {
            if (!ServerUtils.CheckImdisk())
            {
                Configuration.Logger.LogMessage("ImDisk not found or configured incorrectly");
                return false;
            }

            if (!CheckOrRestartImdiskAgent())
            {
                return false;
            }

            // An empty foundDrives gives an empty list, which skips the mount and returns false.
            partions = foundDrives.Select((drive) =>
            {
                return new Driver.Interface.FileSystem(drive);
            }).ToList<Driver.Interface.FileSystem>();

            if (partions.Any<Driver.Interface.FileSystem>())
            {
                lock (imdiskAccessorLock)
                {
                    // The whole mount runs under the shared lock, so a slow helper reply blocks
                    // every other instance's ping, mount and unmount.
                    // Another instance may have dropped a dead helper since the check above.
                    if (imdiskAgent == null || !imdiskAgent.Mount(imagePath, partions))
                    {
                        return false;
                    }
                }
                // The answer is read from each partition's ImdiskMountPoint rather than from
                // Mount's return value alone.
                return partions.Any<Driver.Interface.FileSystem>((part) => { return (!string.IsNullOrEmpty(part.ImdiskMountPoint)); });
            }
            return false;
        }

        /// <summary>
        /// Asks the helper to unmount this instance's mount points. If the helper does not answer a
        /// ping, or the unmount call fails as a whole, the shared wrapper is disposed and cleared,
        /// so the next StartServer call from any instance starts a new helper.
        /// </summary>
        public void Dispose()
        {
            // Mount points are captured before ResetImDiskInformation runs on each partition, so
            // the unmount list reflects the state the mount left behind; null and empty entries
            // are dropped.
            IList<string> driveLetters = partions.Select((part) => { return part.ImdiskMountPoint;  })
                .Where((mountPoint) => { return !string.IsNullOrEmpty(mountPoint); })
                .ToList<string>();
            foreach (Driver.Interface.FileSystem drive in partions)
            {
                drive.ResetImDiskInformation();
            }
            lock (imdiskAccessorLock)
            {
                // The ping runs under the lock, so no other instance's request can be interleaved
                // with it on the shared socket.
                if ((imdiskAgent == null) || !imdiskAgent.Pulse())
                {
                    // using on a null reference is allowed in C# and simply skips Dispose, so this
                    // also works when the field is already null.
                    using (imdiskAgent) {
                        Configuration.Logger.LogMessage("ImdiskAgent is already stopped");
                    }
                    imdiskAgent = null;
                }
                else
                {
                    // Unmount still returns true when single drives fail, so only an exception or
                    // an uninitialized wrapper stops the helper here.
                    if (!imdiskAgent.Unmount(driveLetters))
                    {
                        using (imdiskAgent)
                        {
                            Configuration.Logger.LogMessage("Not all drives unmounted. ImdiskAgent will be stopped");
                        }
                        imdiskAgent = null;
                    }
                }
            }
        }

        #region ImdiskAgentWrapper Members
        /// <summary>
        /// Owns one helper child process and one loopback TCP client connected to it; a usable
        /// instance has both fields non-null, and every public method checks this first. It has no
        /// locking of its own, so the callers in this file serialize on imdiskAccessorLock.
        /// </summary>
        private class ImdiskAgentWrapper : IDisposable
        {
            /// <summary>
            /// Sent with each ping; the helper must echo this same value back for the ping to
            /// succeed.
            /// </summary>
            private const int validationCode = 0xFACE;
            private Process imdiskAgentProcess = null;
            private TcpClient imdiskAgentCmdProcessor = null;
            /// <summary>
            /// Send timeout in milliseconds, that is 30 seconds; no receive timeout is set here.
            /// </summary>
            private const int imdiskAgentCmdSentTimeout = 30000;
            /// <summary>
            /// Up to 3 process launches, each with up to 3 connection attempts spaced 1 second
            /// apart, so startup sleeps about 9 seconds at most.
            /// </summary>
            private const int maxConfigAgentTries = 3;
            private const int maxConfigAgentConnectTries = 3;

            /// <summary>
            /// Launches the helper on a freshly chosen port and connects to it. A process that
            /// exits is relaunched on a new port. A process that stays alive but never accepts the
            /// connection is dropped without a retry, and a failed launch returns at once. On
            /// failure the process field ends up null, which makes Pulse return false.
            /// </summary>
            internal ImdiskAgentWrapper()
            {
                try
                {
                    Configuration.Logger.LogMessage("Initializing ImdiskAgent");
                    for (int tryCount = 0; tryCount < maxConfigAgentTries; tryCount++)
                    {
                        int port = ServerUtils.GetAvailablePort();
                        ProcessStartInfo imdiskProcessInfo = CreateImdiskProcess(port);
                        if (!StartImdiskProcess(imdiskProcessInfo) || (imdiskAgentProcess == null))
                        {
                            return;
                        }
                        // Stops early once the process has exited, since nothing can then be
                        // listening on the port.
                        for (int tryConnectCount = 0; tryConnectCount < maxConfigAgentConnectTries && !imdiskAgentProcess.HasExited; tryConnectCount++)
                        {
                            // Give imdisk agent an opportunity to initialize and start listening
                            Thread.Sleep(1000); // Give ImdiskAgent an opportunity to start
                            if (ConnectToImdiskAgentSafe(port))
                            {
                                break;
                            }
                        }
                        // An exit always leads to a retry: the process is dropped and a new launch
                        // is tried even if a socket did connect. A live process that could not be
                        // reached ends the loop instead.
                        bool hasToBeRetry = imdiskAgentProcess.HasExited;
                        if ((imdiskAgentCmdProcessor == null) || hasToBeRetry)
                        {
                            using (imdiskAgentProcess)
                            {
                                Configuration.Logger.LogError("ImdiskAgent initialization failed");
                            }
                            imdiskAgentProcess = null;
                        }
                        if (!hasToBeRetry) {
                            break;
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any unexpected exception disposes whatever was created so far and leaves
                    // both fields null.
                    using (imdiskAgentProcess)
                    {
                        using (imdiskAgentCmdProcessor)
                        {
                            Configuration.Logger.LogError("ImdiskAgent initialization failed", e);
                        }
                    }
                    imdiskAgentCmdProcessor = null;
                    imdiskAgentProcess = null;
                }
            }

            /// <summary>
            /// Arguments are the port followed by the two configured root folders, each in double
            /// quotes so a path with spaces stays one argument. For example, port 5000 with roots
            /// C:\Case Data and D:\Models gives 5000 "C:\Case Data" "D:\Models".
            /// </summary>
            private static ProcessStartInfo CreateImdiskProcess(int port)
            {
                ProcessStartInfo imdiskProcessInfo = new ProcessStartInfo(Path.Combine(Path.ApplicationExecutableFolder, imdiskAgentName));
                string[] processArguments = { port.ToString(), 
                                            string.Format("\"{0}\"", Configuration.CaseDataRootDir), 
                                            string.Format("\"{0}\"", Configuration.DbModelRootDir) };
                imdiskProcessInfo.Arguments = String.Join(" ", processArguments);
                imdiskProcessInfo.ErrorDialog = false;
                imdiskProcessInfo.CreateNoWindow = true;
                // UseShellExecute must be false for CreateNoWindow to take effect, and it makes
                // the executable start directly.
                imdiskProcessInfo.UseShellExecute = false;
                imdiskProcessInfo.WindowStyle = ProcessWindowStyle.Hidden;
                return imdiskProcessInfo;
            }

            /// <summary>
            /// Stores the started process in the field; an immediate exit, or a throw from
            /// Process.Start, leaves the field null and returns false.
            /// </summary>
            private bool StartImdiskProcess(ProcessStartInfo imdiskProcessInfo)
            {
                try
                {
                    imdiskAgentProcess = Process.Start(imdiskProcessInfo);
                    if (imdiskAgentProcess.HasExited)
                    {
                        using (imdiskAgentProcess)
                        {
                            Configuration.Logger.LogMessage("ImdiskAgent process interrupted");
                        }
                        imdiskAgentProcess = null;
                        return false;
                    }
                    else
                    {
                        Configuration.Logger.LogMessage("ImdiskAgent process initialized");
                    }
                }
                catch (Exception e)
                {
                    using (this.imdiskAgentProcess)
                    {
                        Configuration.Logger.LogError("ImdiskAgent process can not be started", e);
                    }
                    this.imdiskAgentProcess = null;
                    return false;
                }
                return true;
            }

            /// <summary>
            /// A new client is created for every attempt because a client whose connect failed is
            /// disposed. Only SocketException is caught here, so any other error reaches the
            /// constructor's catch.
            /// </summary>
            private bool ConnectToImdiskAgentSafe(int port)
            {
                try
                {
                    Configuration.Logger.LogMessage("Connecting to ImdiskAgent");
                    imdiskAgentCmdProcessor = new TcpClient();
                    imdiskAgentCmdProcessor.SendTimeout = imdiskAgentCmdSentTimeout;
                    imdiskAgentCmdProcessor.Connect((IPAddress.Loopback), port);
                    Configuration.Logger.LogMessage("Connection with ImdiskAgent established");
                    return true;
                }
                catch (SocketException e)
                {
                    using (imdiskAgentCmdProcessor)
                    {
                        Configuration.Logger.LogMessage("ImdiskAgent is not yet started or doesn't listen {0}. Socket error {1}", port, e.SocketErrorCode);
                    }
                    imdiskAgentCmdProcessor = null;
                    return false;
                }
            }

            /// <summary>
            /// Sends one stop-listener request per root and reads its reply before the next
            /// request, so requests and replies stay paired by order. A failure for a single drive
            /// is only logged; the method returns true unless the wrapper is uninitialized or
            /// something throws.
            /// </summary>
            public bool Unmount(IList<string> driveRoots)
            {
                if ((imdiskAgentCmdProcessor == null)
                    || (imdiskAgentProcess == null))
                {
                    return false;
                }

                try
                {
                    NetworkStream stream = imdiskAgentCmdProcessor.GetStream();
                    foreach (string driveRoot in driveRoots)
                    {
                        if (ImdiskAgentUtils.WriteStopListenerCmd(stream, driveRoot))
                        {
                            int resultCode;
                            // Any reply code other than MountOK counts as a failed unmount,
                            // because the same code signals success for both mount and unmount.
                            if (!ImdiskAgentUtils.ReadStopListenerResponse(stream, out resultCode) || resultCode != ImdiskAgentUtils.MountOK)
                            {
                                Configuration.Logger.LogError("ImdiskAgent can not unmount {0}", driveRoot);
                            }
                        }
                    }
                    return true;
                }
                catch (Exception)
                {
                }
                return false;
            }

            /// <summary>
            /// Writes the Ping code and validationCode, then reads one int that must equal
            /// validationCode. Any write or read failure, including a closed connection, returns
            /// false instead of throwing.
            /// </summary>
            public bool Pulse()
            {
                if ((imdiskAgentCmdProcessor == null)
                    || (imdiskAgentProcess == null))
                {
                    Configuration.Logger.LogError("Try to ping not initialized Imdisk wrapper");
                    return false;
                }
                try
                {
                    NetworkStream stream = imdiskAgentCmdProcessor.GetStream();
                    int validationReply;

                    if (!ImdiskAgentUtils.WritePingCmd(stream, validationCode) || // Can be dead lock
                        !ImdiskAgentUtils.ReadPingResponse(stream, out validationReply) ||
                        (validationReply != validationCode))
                    {
                        Configuration.Logger.LogError("ImdiskAgent reply is not valid");
                        return false;
                    }

                    return true;
                }
                catch (Exception e)
                {
                    Configuration.Logger.LogError("ImdiskAgent error:", e);
                    return false;
                }
            }



            /// <summary>
            /// For each volume, sends one mount request and waits for its reply before sending the
            /// next, so replies match requests by order. The drive letter from a successful reply
            /// is checked by looking for its root directory; if that is missing, the letter is
            /// unmounted and the volume skipped. Returns true if at least one volume got a letter;
            /// an empty sequence returns false.
            /// </summary>
            public bool Mount(string imagePath, IEnumerable<Driver.Interface.FileSystem> volumes)
            {
                if ((imdiskAgentCmdProcessor == null)
                    || (imdiskAgentProcess == null))
                {
                    Configuration.Logger.LogError("Try to mount with not initialized Imdisk wrapper");
                    return false;
                }
                try
                {
                    NetworkStream stream = imdiskAgentCmdProcessor.GetStream();
                    bool anyMounted = false;
                    foreach (Driver.Interface.FileSystem volume in volumes)
                    {
                        // Cast to the widths the mount command writes: 4 bytes for the sector size
                        // and 8 bytes for the size.
                        uint sectorSize = (uint)volume.SectorSize;
                        int resultCode;
                        string mountingLetter;
                        if (ImdiskAgentUtils.WriteMountCmd(stream, imagePath, volume.Offset, sectorSize, (ulong)volume.Size)
                           && ImdiskAgentUtils.ReadMountResponse(stream, out resultCode, out mountingLetter) /*Can be dead lock */
                           && (resultCode == ImdiskAgentUtils.MountOK))
                        {
                            // Errors from the directory check are swallowed, so a volume keeps its
                            // letter when the check itself fails.
                            try
                            {
                                // A returned letter such as E becomes E:, and the existence check
                                // then looks at E:\.
                                string driveId = string.Format("{0}:", mountingLetter);
                                using (DirectoryInfo tmpDir = DirectoryInfo.Create(string.Format("{0}\\", driveId), false))
                                {
                                    if (!tmpDir.Exists)
                                    {
                                        // Unmount writes to the same stream, which keeps the order
                                        // because this volume's mount reply has already been read
                                        // in full.
                                        Unmount(new string[] { driveId });
                                        continue;
                                    }
                                }
                            }
                            catch
                            {
                            }
                            volume.DriveLetter = mountingLetter;
                            anyMounted = true;
                        }
                    }
                    return anyMounted;
                }
                catch (Exception e)
                {
                    Configuration.Logger.LogError("ImdiskAgent error:", e);
                    return false;
                }
            }

            /// <summary>
            /// Disposes the socket first and then the process object, and clears both fields so the
            /// wrapper counts as uninitialized afterward.
            /// </summary>
            public void Dispose()
            {
                using (this.imdiskAgentProcess)
                {
                    using (this.imdiskAgentCmdProcessor)
                    {
                        Configuration.Logger.LogError("ImdiskAgent disposed");
                    }
                }
                this.imdiskAgentCmdProcessor = null;
                this.imdiskAgentProcess = null;
            }
        }
        #endregion
    }

    /// <summary>
    /// Shared wire format for both ends. Commands go out as 4 bytes, ints as 4 bytes and longs as 8
    /// bytes in machine byte order. Strings are a 4-byte byte count followed by UTF-16 bytes.
    /// </summary>
    public static class ImdiskAgentUtils
    {
        /// <summary>
        /// Command codes are uint, so they go out through the uint overload as 4 bytes each.
        /// </summary>
        public const uint MountCommand = 1;
        public const uint CloseDiskListener = 2;
        public const uint CloseImdiskAgent = 3;
        public const uint Ping = 4;

        /// <summary>
        /// Result codes for mount replies; unmount replies are also compared against MountOK.
        /// </summary>
        public const int MountOK = 4;
        public const int MountFailed = 3;

        

        /// <summary>
        /// Encoding.Unicode is UTF-16 little-endian, and both the string writer and the string
        /// reader use this field.
        /// </summary>
        static readonly Encoding encoding = Encoding.Unicode;

        /// <summary>
        /// Encodes the code as 2 bytes by widening it to short.
        /// </summary>
        public static byte[] EncodeCmd(byte cmd)
        {
            return BitConverter.GetBytes((short)cmd);
        }
        
        /// <summary>
        /// The byte overload also widens to short and writes 2 bytes.
        /// </summary>
        private static void WriteAllBytes(NetworkStream stream, byte intValue)
        {
            byte[] buffer = BitConverter.GetBytes((short)intValue);
            stream.Write(buffer, 0, buffer.Length);
        }

        private static void WriteAllBytes(NetworkStream stream, ulong intValue)
        {
            byte[] buffer = BitConverter.GetBytes(intValue);
            stream.Write(buffer, 0, buffer.Length);
        }

        private static void WriteAllBytes(NetworkStream stream, long intValue)
        {
            byte[] buffer = BitConverter.GetBytes(intValue);
            stream.Write(buffer, 0, buffer.Length);
        }

        private static void WriteAllBytes(NetworkStream stream, uint intValue)
        {
            byte[] buffer = BitConverter.GetBytes(intValue);
            stream.Write(buffer, 0, buffer.Length);
        }

        private static void WriteAllBytes(NetworkStream stream, int intValue)
        {
            byte[] buffer = BitConverter.GetBytes(intValue);
            stream.Write(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// The length prefix counts bytes, not characters: the string E is sent as a 4-byte length
        /// of 2, followed by 2 bytes.
        /// </summary>
        private static void WriteAllBytes(NetworkStream stream, string strValue)
        {
            byte[] buffer = encoding.GetBytes(strValue);
            WriteAllBytes(stream, buffer.Length);
            stream.Write(buffer, 0, buffer.Length);
        }



        /// <summary>
        /// Fills the whole buffer, as TCP may deliver a value in pieces; a closed connection
        /// throws.
        /// </summary>
        private static void ReadAll(NetworkStream stream, byte[] buffer)
        {
            for (int done = 0; done < buffer.Length;)
            {
                int read = stream.Read(buffer, done, buffer.Length - done);
                if (read <= 0)
                {
                    throw new EndOfStreamException("ImdiskAgent connection closed");
                }
                done += read;
            }
        }

        /// <summary>
        /// Each read helper turns any failure into false and a zero out value, so callers never see
        /// the exception.
        /// </summary>
        private static bool ReadInt(NetworkStream stream, out int intValue)
        {
            try
            {
                byte[] buffer = new byte[4/*sizeof(int)*/];
                ReadAll(stream, buffer);
                intValue = BitConverter.ToInt32(buffer, 0);
                return true;
            }
            catch (Exception)
            {
                intValue = 0;
                return false;
            }
        }

        /// <summary>
        /// Public, unlike the other readers, so code outside this class can read a 4-byte value
        /// such as a command code.
        /// </summary>
        public static bool ReadUInt(NetworkStream stream, out uint uintValue)
        {
            try
            {
                byte[] buffer = new byte[4/*sizeof(uint)*/];
                ReadAll(stream, buffer);
                uintValue = BitConverter.ToUInt32(buffer, 0);
                return true;
            }
            catch (Exception)
            {
                uintValue = 0;
                return false;
            }
        }

        private static bool ReadLong(NetworkStream stream, out long longValue)
        {
            try
            {
                byte[] buffer = new byte[8/*sizeof(long)*/];
                ReadAll(stream, buffer);
                longValue = BitConverter.ToInt64(buffer, 0);
                return true;
            }
            catch (Exception)
            {
                longValue = 0;
                return false;
            }
        }

        private static bool ReadULong(NetworkStream stream, out ulong ulongValue)
        {
            try
            {
                byte[] buffer = new byte[8/*sizeof(ulong)*/];
                ReadAll(stream, buffer);
                ulongValue = BitConverter.ToUInt64(buffer, 0);
                return true;
            }
            catch (Exception)
            {
                ulongValue = 0;
                return false;
            }
        }

        /// <summary>
        /// Rejects lengths outside 1 to 3000 bytes before allocating, so a bad prefix cannot
        /// request a huge buffer. An empty string, sent with length 0, therefore fails to read.
        /// 3000 bytes holds at most 1500 UTF-16 characters.
        /// </summary>
        private static bool ReadString(NetworkStream stream, out string strValue)
        {
            try
            {
                byte[] buffer = new byte[4]; // int length
                ReadAll(stream, buffer);
                int length = BitConverter.ToInt32(buffer, 0);
                if ((length <= 0) || (length > 3000)) // Protect bad string length
                {
                    strValue = string.Empty;
                    return false;
                }
                buffer = new byte[length];
                ReadAll(stream, buffer);
                strValue = encoding.GetString(buffer);
                return true;
            }
            catch (Exception)
            {
                strValue = string.Empty;
                return false;
            }
        }
        
         #region Mount cmd/answer
        /// <summary>
        /// A mount request is laid out as a 4-byte command, the length-prefixed path, an 8-byte
        /// offset, a 4-byte sector size and an 8-byte size. For the path img that totals 4 + 4 + 6
        /// + 8 + 4 + 8 = 34 bytes.
        /// </summary>
        public static bool WriteMountCmd(NetworkStream stream, string imagePath, long offset, uint sectorSize, ulong size)
        {
            try
            {
                WriteAllBytes(stream, MountCommand);
                WriteAllBytes(stream, imagePath);
                WriteAllBytes(stream, offset);
                WriteAllBytes(stream, sectorSize);
                WriteAllBytes(stream, size);
                stream.Flush();
            }
            catch (Exception e)
            {
                Configuration.Logger.LogError("Can not send mount command to ImdiskAgent: {0}", e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Starts at the path, so the receiving side must already have taken the command code off
        /// the stream. On any failure, every out value is reset to empty or zero.
        /// </summary>
        public static bool ReadMountCmd(NetworkStream stream, out string imagePath, out long offset, out uint sectorSize, out ulong size)
        {
            if (!ReadString(stream, out imagePath)
                || !ReadLong(stream, out offset)
                || !ReadUInt(stream, out sectorSize)
                || !ReadULong(stream, out size))
            {
                imagePath = string.Empty;
                offset = 0L;
                sectorSize = 0;
                size = 0;
                Configuration.Logger.LogError("Not able to read mounting command arguments");
                return false;
            }
            Configuration.Logger.Trace("Going to mount: {0}, {1}, {2}, {3}", imagePath, offset, sectorSize, size);
            return true;
        }


        /// <summary>
        /// The drive letter follows only when the code is MountOK, which is why ReadMountResponse
        /// reads the string only in that case.
        /// </summary>
        public static bool WriteMountResponse(NetworkStream stream, int resultCode, string driveLetter)
        {
            try
            {
                WriteAllBytes(stream, resultCode);
                if (resultCode == MountOK)
                {
                    WriteAllBytes(stream, driveLetter);
                }
                stream.Flush();
            }
            catch (Exception e)
            {
                Configuration.Logger.LogError("Can not mount response to client: {0}", e.Message);
                return false;
            }
            return true;
        }


        /// <summary>
        /// A code other than MountOK returns false with the code still in resultCode and an empty
        /// letter, so a caller can tell a refused mount from a read failure only by checking
        /// resultCode.
        /// </summary>
        public static bool ReadMountResponse(NetworkStream stream, out int resultCode, out string driveLetter)
        {
            driveLetter = string.Empty;
            if (!ReadInt(stream, out resultCode))
            {
                return false;
            }
            if (resultCode != MountOK)
            {
                return false;
            }
            return ReadString(stream, out driveLetter);
        }
        #endregion
        #region Close ImdiskAgent
        /// <summary>
        /// A stop-agent request is the command code alone, and its reply is a single int.
        /// </summary>
        public static bool WriteStopImdiskAgentCmd(NetworkStream stream)
        {
            try
            {
                WriteAllBytes(stream, CloseImdiskAgent);
                stream.Flush();
            }
            catch (Exception e)
            {
                Configuration.Logger.LogError("Can not send stop command to ImdiskAgent: {0}", e.Message);
                return false;
            }
            return true;
        }

        public static bool WriteStopImdiskAgentResponse(NetworkStream stream, int resultCode)
        {
            try
            {
                WriteAllBytes(stream, resultCode);
                stream.Flush();
            }
            catch (Exception e)
            {
                Configuration.Logger.LogError("Can not send stop agent response to client: {0}", e.Message);
                return false;
            }
            return true;
        }

        public static bool ReadStopImdiskAgentResponse(NetworkStream stream, out int resultCode)
        {
            return ReadInt(stream, out resultCode);
        }
        #endregion
        #region Stop driver listener cmd/answer

        /// <summary>
        /// A stop-listener request is the command code followed by the root as a length-prefixed
        /// string.
        /// </summary>
        public static bool WriteStopListenerCmd(NetworkStream stream, string rootDir)
        {
            try
            {
                WriteAllBytes(stream, CloseDiskListener);
                WriteAllBytes(stream, rootDir);
                stream.Flush();
            }
            catch (Exception e)
            {
                Configuration.Logger.LogError("Can not send unmount command to ImdiskAgent: {0}", e.Message);
                return false;
            }
            return true;
        }

        public static bool WriteStopListenerResponse(NetworkStream stream, int resultCode)
        {
            try
            {
                WriteAllBytes(stream, resultCode);
                stream.Flush();
            }
            catch (Exception e)
            {
                Configuration.Logger.LogError("Can not send stop response to client: {0}", e.Message);
                return false;
            }
            return true;
        }

        public static bool ReadStopListenerResponse(NetworkStream stream, out int resultCode)
        {
            return ReadInt(stream, out resultCode);
        }

        public static bool ReadStopListenerCmd(NetworkStream stream, out string rootDir)
        {
            return ReadString(stream, out rootDir);
        }


        #endregion
        #region Ping cmd/answer

        /// <summary>
        /// A ping request is the command code followed by the 4-byte validation value; the reply is
        /// that same value echoed back.
        /// </summary>
        public static bool WritePingCmd(NetworkStream stream, int validationCode)
        {
            try
            {
                WriteAllBytes(stream, Ping);
                WriteAllBytes(stream, validationCode);
                stream.Flush();
            }
            catch (Exception e)
            {
                Configuration.Logger.LogError("Can not send ping command to ImdiskAgent: {0}", e.Message);
                return false;
            }
            return true;
        }

        public static bool ReadPingCmd(NetworkStream stream, out int validationCode)
        {
            return ReadInt(stream, out validationCode);
        }

        public static bool WritePingResponse(NetworkStream stream, int validationCode)
        {
            try
            {
                WriteAllBytes(stream, validationCode);
                stream.Flush();
            }
            catch (Exception e)
            {
                Configuration.Logger.LogError("Can not send ping response to the client: {0}", e.Message);
                return false;
            }
            return true;
        }

        public static bool ReadPingResponse(NetworkStream stream, out int validationCode)
        {
            return ReadInt(stream, out validationCode);
        }
        #endregion
    }
}
