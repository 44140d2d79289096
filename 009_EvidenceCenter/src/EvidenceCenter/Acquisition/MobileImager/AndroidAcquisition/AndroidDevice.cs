/*
 * Wraps one USB device that exposes an ADB interface and talks ADB messages over its bulk
 * endpoints. GetAvailableAndroidDevices yields one instance per USB device with an ADB interface.
 * The reader and writer endpoints open lazily on the first send, receive or authorization check.
 * CheckAuthorization then runs the CONNECT/AUTH handshake until a ConnectMessage arrives and marks
 * the device connected. The Android version and root status are fetched through shell connections
 * and cached afterwards. The lock on the instance serialises the handshake and the shell queries.
 * Dispose releases the endpoints and the USB handle once, and CheckIsAlive disposes the device and
 * raises Disconnect when it has gone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using WinUsbNet;
using EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.Sync;
using System.Threading;
using System.Text.RegularExpressions;
using EvidenceCenter.Base;
using EvidenceCenter.Helpers;
using Fennetor.Core.Logging;
using EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.AdbMessages;

namespace EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition {
    public class AndroidDevice : IDisposable {

        public readonly string SerialNumber;

        private string androidVersionString;
        /// <summary>
        /// Shell output arrives with line breaks, and only these are trimmed from both ends of the
        /// version string.
        /// </summary>
        private readonly char[] versionStringTrimChars = new char[] { '\r', '\n' };

        /// <summary>
        /// A null value means the device has not been probed yet; once set, the value is reused.
        /// </summary>
        private bool? isRooted;

        private readonly UsbUnit usbDevice;
        private readonly InterfaceInfo usbInterface;
        private readonly ITaskHost taskHost;

        private bool isInitialized;
        private bool isConnected;
        private bool isDisposed;

        /// <summary>
        /// Taken from the IN endpoint's max packet size and passed to the reader when it is opened.
        /// </summary>
        private int readPacketLength;
        private EndpointReader reader;
        private EndpointWriter writer;

        /// <summary>
        /// Cache of the numeric version parts; it stays null until GetAndroidVersion succeeds.
        /// </summary>
        private List<byte> androidVersion;
        private string productName;

        /// <summary>
        /// Each event starts with a trace handler, so raising it directly never hits a null
        /// delegate. Subscribers added with += run after the trace.
        /// </summary>
        public event Action<AndroidDevice> OnConnect   = androidDevice => androidDevice.TaskLogger.Trace("Event \"OnConnect\" raised on android device {0}", androidDevice.SerialNumber);
        public event Action<AndroidDevice> Connected   = androidDevice => androidDevice.TaskLogger.Trace("Event \"Connected\" raised on android device {0}", androidDevice.SerialNumber);
        public event Action<AndroidDevice> NeedAuth    = androidDevice => androidDevice.TaskLogger.Trace("Event \"NeedAuth\" raised on android device {0}", androidDevice.SerialNumber);
        public event Action<AndroidDevice> NeedStartBackup = androidDevice => androidDevice.TaskLogger.Trace("Event \"NeedStartBackup\" raised on android device {0}", androidDevice.SerialNumber);
        public event Action<AndroidDevice> Disconnect  = androidDevice => androidDevice.TaskLogger.Trace("Event \"Disconnect\" raised on android device {0}", androidDevice.SerialNumber);

        /// <summary>
        /// The constructor is private, so instances come only from GetAvailableAndroidDevices.
        /// </summary>
        private AndroidDevice(ITaskHost taskHost, UsbUnit usbDevice, InterfaceInfo usbInterface) {
            this.taskHost = taskHost;
            this.usbDevice = usbDevice;
            this.usbInterface = usbInterface;

            // These come from the USB descriptor strings. ProductName may later be replaced by the
            // model reported in the CONNECT reply.
            SerialNumber = usbDevice.Info.SerialString;
            VendorName = usbDevice.Info.ManufacturerString;
            ProductName = usbDevice.Info.ProductString;
        }

        public string VendorName { get; private set; }
        public string ProductName {
            get { return productName; }
            private set { productName = value; }
        }
        public string AndroidVersion {
            get {
                // An empty result is not cached, so a device that returns nothing is queried again
                // on every read.
                if (string.IsNullOrEmpty(androidVersionString)) {
                    InitilizeAndroidVersion();
                }
                return androidVersionString;
            }
        }

        public bool IsRooted {
            get {
                // When the device is not connected, this returns false without probing and without
                // caching the answer.
                if (isConnected == false) {
                    return false;
                }

                if (!isRooted.HasValue) {
                    InitilizeRootStatus();
                }
                return isRooted ?? false;
            }
        }

        /// <summary>
        /// True only after Connect has received a ConnectMessage.
        /// </summary>
        public bool Authorized { get { return isConnected; } }

        private void InitilazeReaderAndWriter() {
            TaskLogger.Trace("Started to inizilize reader and writer on device {0}", SerialNumber);
            #region select right endpoint

            // reader must be IN
            // writer must be OUT
            EndpointInfo inEndpointInfo  = null;
            EndpointInfo outEndpointInfo = null;
            foreach (EndpointInfo endpointInfo in usbInterface.EndpointInfoList) {
                // Bit 0x80 of a USB endpoint address marks direction IN. For example, 0x81 is a
                // reader and 0x01 is a writer. If an interface had several endpoints of one
                // direction, the last one listed would win.
                if ((endpointInfo.Descriptor.EndpointID & 0x80) != 0) {
                    inEndpointInfo  = endpointInfo;
                    readPacketLength = endpointInfo.Descriptor.MaxPacketSize;
                } else {
                    outEndpointInfo = endpointInfo;
                }
            }
            // Initialisation fails when either direction is missing.
            if (inEndpointInfo == null || outEndpointInfo == null) {
                throw new NotImplementedException();
            }

            #endregion
            #region open endpoint

            reader = usbDevice.OpenEndpointReader((ReadUsbEndpointId)inEndpointInfo.Descriptor.EndpointID, readPacketLength);
            writer = usbDevice.OpenEndpointWriter((WriteUsbEndpointId)outEndpointInfo.Descriptor.EndpointID);

            // isInitialized is set only after both endpoints are open and reset, so a failure here
            // is retried on the next CheckInitialize.
            reader.Reset();
            writer.Reset();
            isInitialized = true;
            TaskLogger.Trace("Successfully initialized reader and writer on device {0}", SerialNumber);
            #endregion
        }

        private void InitilizeAndroidVersion() {
            TaskLogger.Trace("Started to initilize android version on device {0}", SerialNumber);
            androidVersionString = LoadAndroidVersionString();
            TaskLogger.Trace("Received androidVersionString: \"{0}\" from device {1}", androidVersionString, SerialNumber);
            if (!string.IsNullOrEmpty(androidVersionString)) {
                // For example, "4.4.2\r\n" becomes "4.4.2".
                androidVersionString = androidVersionString.Trim(versionStringTrimChars);
            }
        }

        private void InitilizeRootStatus() {
            isRooted = CheckDeviceIsRooted();
        }

        private bool CheckDeviceIsRooted() {
            // Monitor locks are reentrant, so CheckAuthorization can enter Connect's lock(this) on
            // the same thread while this lock is held.
            lock (this) {
                CheckAuthorization(false, false);

                TaskLogger.Trace("Started to check device is rooted on device {0}", SerialNumber);
                try {
                    // 3 attempts "su\n" -> response "root" has been observed
                    using (AdbConnection connection = OpenMessage.OpenShellConnectionForce(this, "su \n", 3)) {
                        if (!connection.IsOpen) {
                            TaskLogger.Trace("Cannot open connection to check device is rooted on device {0}", SerialNumber);
                            return false;
                        }
                        // Reads are repeated with a 200 ms timeout until at least four characters
                        // have accumulated, which is enough to compare against "root".
                        var sb = new StringBuilder(ShellConnection.ReadOneStringUntilCloseOrTimeout(connection, 200));
                        while (sb.Length < 4) {
                            sb.Append(ShellConnection.ReadOneStringUntilCloseOrTimeout(connection, 200));
                            TaskLogger.Trace("Attempt to check root status from string {0} on device {1}", sb, SerialNumber);
                        }
                        TaskLogger.Trace("Last attempt to check root status from string {0} on device {1}", sb, SerialNumber);
                        // Only the first four characters are compared, ignoring case. For example,
                        // "root\n" gives true and "Permission denied" gives false.
                        return sb.ToString(0, 4).StartsWith("root", StringComparison.OrdinalIgnoreCase);
                    }
                } catch (AdbConnectionException ex) {
                    TaskLogger.Trace("Catch AdbConnectionException during checking root status: {0}", ex);
                    return false;
                }
            }
        }

        public List<byte> GetAndroidVersion() {
            // If ExtractAndroidVersion throws, the cache stays null and the next call retries.
            return androidVersion ?? (androidVersion = ExtractAndroidVersion());
        }

        public static IEnumerable<AndroidDevice> GetAvailableAndroidDevices(ITaskHost taskHost) {
            // Enumeration is lazy: each AndroidDevice is created only when the caller advances.
            // Registry entries without an openable Device are skipped, and only the first
            // interface that passes AdbInterfaceFilter is used.
            foreach (UsbRegistryBase deviceRegistry in UsbUnit.AllDevices) {
                UsbUnit usbDevice = deviceRegistry.Device;
                if (usbDevice != null) {
                    InterfaceInfo adbInterface = UsbHelper.GetAllInterfaceInfo(usbDevice).FirstOrDefault(UsbHelper.AdbInterfaceFilter);
                    if (adbInterface != null) {
                        yield return new AndroidDevice(taskHost, usbDevice, adbInterface);
                    }
                }
            }
        }

        public AndroidDeviceDatasource GetBackupDatasource(string backupOptions) {
            CheckAuthorization(false, false);

            //android 4.2 requires allow backup action, ICS compatible
            NeedStartBackup(this);

            // The flush comes after NeedStartBackup handlers run, so packets already queued on the
            // reader are discarded before the datasource starts reading.
            FlushReader();

            return new AndroidDeviceDatasource(this, backupOptions);
        }

        public void Send(AdbMessage message) {
            // Lazy endpoint setup lets Connect send and receive before the device counts as
            // connected.
            CheckInitialize();
            TaskLogger.Trace("Send to {0} device message {1}", SerialNumber, message);
            message.Send(writer);
        }

        public AdbMessage ReceiveMessage(int? timeout = null) {
            CheckInitialize();
            // A null message, logged as <NULL>, is passed back to the caller. A null timeout is
            // handed through unchanged.
            AdbMessage message = AdbMessage.ReceiveMessage(reader, timeout);
            if (message == null) {
                TaskLogger.Trace("Received from {0} device message: <NULL>", SerialNumber);
            } else {
                TaskLogger.Trace("Received from {0} device message: {1}", SerialNumber, message);
            }
            return message;
        }

        public void FlushReader() {
            // The reader must already be open. Every caller in this class reaches this after
            // CheckInitialize, directly or through CheckAuthorization.
            reader.Flush();
        }

        private void CheckInitialize() {
            if (!isInitialized) {
                InitilazeReaderAndWriter();
            }
        }

        /// <summary>
        /// The two flags only apply when a connection is made now. If the device is already
        /// connected, neither the version nor the root status is loaded here.
        /// </summary>
        public void CheckAuthorization(bool initilizeAndroidVersion, bool initilizeRootStatus) {
            CheckInitialize();
            if (!isConnected) {
                Connect(1000, initilizeAndroidVersion, initilizeRootStatus);
            }
        }

        private void Connect(int connectTimeout, bool initilizeAndroidVersion, bool initilizeRootStatus) {
            OnConnect(this);
            TaskLogger.Trace("Started to establish connection to device {0}", SerialNumber);
            lock (this) {
                AdbMessage message;
                int attempt = 0;
                // Each pass flushes the reader, sends CONNECT and waits up to connectTimeout ms.
                // An AUTH reply raises NeedAuth, sends an AuthMessage and waits without a timeout.
                // The loop repeats until a ConnectMessage arrives, and a null or any other message
                // starts a new pass. The attempt counter only numbers the trace lines, starting at
                // 0.
                do {
                    FlushReader();
                    TaskLogger.Trace("Attempt #{0} connect to device {1}", attempt++, SerialNumber);
                    Send(new ConnectMessage("Test"));
                    message = ReceiveMessage(connectTimeout);
                    var authMessage = message as AuthMessage;
                    if (authMessage != null) {
                        TaskLogger.Trace("Received auth message for establish connection to device {0}", SerialNumber);
                        if (!authMessage.NeedAuth()) {
                            // Only auth requests that NeedAuth accepts are handled; any other auth
                            // type aborts the connection with this exception.
                            throw new NotImplementedException(String.Format("Auth message has unsupported auth type: {0}", authMessage));
                        }

                        //send AUTH_RSAPUBKEY or AUTH_SIGNATURE
                        NeedAuth(this);

                        Send(new AuthMessage());

                        try {
                            message = ReceiveMessage();
                        } catch (TimeoutException) {
                            TaskLogger.Trace("Timeout exception during receiving response for auth message on device {0}. Will try again", SerialNumber);
                            // message is still the AuthMessage here, so the loop sends CONNECT
                            // again.
                            isConnected = false;
                        }
                    }
                } while (!(message is ConnectMessage));

                // Set before the optional version and root loads. Those loads call
                // CheckAuthorization, which then sees the device as connected and does not recurse
                // into Connect.
                isConnected = true;
                TaskLogger.Trace("Successfully received ConnectMessage from device {0}. Set authorization status to true", SerialNumber);
                FlushReader();

                // set device's info
                string productModel = ((ConnectMessage) message).GetProductModel();
                TaskLogger.Trace("Extracted productName \"{0}\" from connection message on device {1}", productModel, SerialNumber);
                if (!string.IsNullOrEmpty(productModel)) {
                    // An empty model keeps the product string from the USB descriptor.
                    Interlocked.Exchange(ref productName, productModel);
                    TaskLogger.Trace("Setted productName from connection message to device {0}", SerialNumber);
                }

                // initialize android version
                if (initilizeAndroidVersion) {
                    InitilizeAndroidVersion();
                }
                if (initilizeRootStatus) {
                    InitilizeRootStatus();
                }
            }
            // Connected is raised after the lock is released, just as OnConnect was raised before
            // it was taken.
            Connected(this);
            TaskLogger.Trace("Successfully established connection to device {0}", SerialNumber);
        }



        /// <summary>
        /// 500Mb (always needs)
        /// + 2GB (if install apk is enabled)
        /// + 32Gb (if install shared is enabled)
        /// </summary>
        public static long EstimateBackupSize(bool backupApk, bool backupShared) {
            // The L suffix keeps the arithmetic in long, because 2 GiB already exceeds
            // int.MaxValue. With both flags set, the result is 524288000 + 2147483648 +
            // 34359738368 = 37031510016 bytes.
            return 500L * 1024 * 1024 + // 500Mb
                  (backupApk ? 2L * 1024 * 1024 * 1024 : 0L) + // install apk - +2Gb
                  (backupShared ? 32L * 1024 * 1024 * 1024 : 0L); // install shared - + 32Gb
        }

        private string LoadAndroidVersionString() {
            lock (this) {
                CheckAuthorization(false, false);

                // Runs getprop with up to 3 attempts to open the shell, then reads one string
                // until the stream closes.
                using (AdbConnection connection = OpenMessage.OpenShellConnectionForce(this, "getprop ro.build.version.release", 3)) {
                    return ShellConnection.ReadOneStringUntilClose(connection);
                }
            }
        }

        private List<byte> ExtractAndroidVersion() {
            string androidVersionString = AndroidVersion;
            // Splits on runs of non-digits and drops empty parts. For example, "4.4.2" gives
            // [4,4,2] and "10" gives [10]. byte.Parse throws OverflowException for any part above
            // 255.
            string[] versionNumberStrings = Regex.Split(androidVersionString, @"\D+").Where(s => !string.IsNullOrEmpty(s)).ToArray();
            if (versionNumberStrings.Length == 0) {
                throw new NotImplementedException(string.Format("Could not extract android version from string \"{0}\" for device {1}", androidVersionString, SerialNumber));
            }
            List<byte> result = versionNumberStrings.Select(byte.Parse).ToList();
            return result;
        }

        public bool CheckIsAlive() {
            // A null USB device counts as dead. Endpoints are closed before Disconnect subscribers
            // are notified.
            bool isAlive = usbDevice != null && usbDevice.UsbRegistryInfo.IsAlive;
            if (!isAlive) {
                Dispose();
                Disconnect(this);
            }
            return isAlive;
        }
        public void Dispose() {
            // The unlocked check is a fast path. It is repeated inside the lock so that only one
            // thread performs the disposal.
            if (isDisposed) {
                return;
            }
            lock (this) {
                if (isDisposed) {
                    return;
                }

                isDisposed = true;

                if (reader != null) {
                    reader.Dispose();
                    reader = null;
                }
                if (writer != null) {
                    writer.Dispose();
                    writer = null;
                }
                if (usbDevice != null) {
                    usbDevice.Close();
                }
            }
        }

        public ITaskLogger TaskLogger { get { return taskHost.TaskLogger; } }
        public ICancelable Cancelable { get { return taskHost.Cancellable; } }

        public override string ToString() {
            // Fields are read instead of the AndroidVersion and IsRooted properties, so formatting
            // never triggers a device query.
            return String.Format(
                "{0}: {1}, {2}: {3}, {4}: {5}, {6}: {7}, {8}: {9}, {10}: {11}, {12}: {13}, {14}: {15}",
                /*0 */ "SerialNumber", SerialNumber,
                /*1 */ "VendorName", VendorName,
                /*2 */ "ProductName", ProductName,
                /*3 */ "isInitialized", isInitialized,
                /*4 */ "isConnected", isConnected,
                /*5 */ "androidVersionString", androidVersionString,
                /*6 */ "isRooted", isRooted,
                /*7 */ "isDisposed", isDisposed);
        }
    }
}
