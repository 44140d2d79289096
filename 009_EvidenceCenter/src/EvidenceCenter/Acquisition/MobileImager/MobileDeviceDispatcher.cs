/*
 * Tracks the mobile devices plugged into the machine and exposes them as MobileDevice snapshots
 * that can be listed, queried and backed up. A timer built in the constructor drives
 * CheckMobileDevices, which polls Usbmux for Apple devices, ADB for Android devices, and the USB
 * list for Android devices without a driver. Each poll updates shared concurrent dictionaries and
 * raises SomethingHasChanged once per pass if anything changed. Android connect, disconnect and
 * prompt callbacks arrive through the AndroidDeviceStatusObserver overrides. Per-device monitors
 * coordinate the pollers, the per-device authorization threads and the Android backup, and Dispose
 * tears all of these down in a fixed order.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BaseHelpers;
using EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition;
using EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.RootAcquisition;
using EvidenceCenter.Acquisition.MobileImager.AppleAcquisition;
using EvidenceCenter.Acquisition.MobileImager.AppleAcquisition.UsbmuxCommunication;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Threading;
using EvidenceCenter.Properties;
using ExceptionHelper = EvidenceCenter.Helpers.ExceptionHelper;

namespace EvidenceCenter.Acquisition.MobileImager
{
    public class MobileDeviceDispatcher : AndroidDeviceStatusObserver, IDisposable
    {
        /// <summary>
        /// Its callback is CheckMobileDevices. Dispose stops it before joining the authorization
        /// threads.
        /// </summary>
        private readonly ManualThreadTimerSync timer;

        // Android common part
        private readonly ConcurrentDictionary<string/*serialNumber*/, AndroidDevice> androidDevices = new ConcurrentDictionary<string, AndroidDevice>();

        /// <summary>
        /// Not readonly, because CheckAndroidDeviceWithoutDriversUpdate replaces the whole list
        /// through Interlocked.Exchange instead of editing it. A reader keeps enumerating whichever
        /// list reference it picked up.
        /// </summary>
        private List<PluggedAndroidDevice> androidDevicesWithoutDrivers = new List<PluggedAndroidDevice>();

        // Apple part
        private readonly ConcurrentDictionary<string/*serialNumber*/, AppleDevice> appleDevices = new ConcurrentDictionary<string, AppleDevice>();

        /// <summary>
        /// One authorization thread per Android serial, so Dispose can join them. TryAdd keeps the
        /// first thread stored for a serial.
        /// </summary>
        private readonly ConcurrentDictionary<string, Thread> authorizationThreads = new ConcurrentDictionary<string, Thread>();

        /// <summary>
        /// Filled only by AndroidDeviceOnConnected, and only for rooted devices when partition
        /// tables were requested. Entries are dropped in RemoveAndroidDeviceFromList.
        /// </summary>
        private readonly ConcurrentDictionary<string, List<AndroidPartitionInfo>> androidPartitionTables = new ConcurrentDictionary<string, List<AndroidPartitionInfo>>();

        /// <summary> Events will raised when something changed in devices list </summary>
        public event Action SomethingHasChanged = () => { };
        /// <summary>
        /// The events start with empty handlers, so they can be raised without a null check even
        /// when nobody subscribes.
        /// </summary>
        public event Action<bool> ChangedUsbmuxState = (b) => { };
        public event Action<bool> ChangedAdbState = (b) => { };
        public event Action<string, List<AndroidPartitionInfo>> AddedAndroidPartitionInfo = (b, c) => { };

        /// <summary>
        /// Set by Dispose. Each authorization thread reads it to leave its loop.
        /// </summary>
        private bool isDisposed;
        private readonly bool checkAppleDevices;
        private readonly bool checkAndroidDevices;
        private readonly bool checkAndroidDeviceForRoot;
        private readonly bool requestPartitionTableForRootedAndroidDevice;
        private readonly ITaskHost taskHost;

        /// <summary>
        /// Maps one DeviceType onto the two polling flags. For example, AppleDevice gives
        /// checkAppleDevices = true and checkAndroidDevices = false. Any other type leaves both
        /// false, so polling does nothing but trace.
        /// </summary>
        public MobileDeviceDispatcher(ITaskHost taskHost, DeviceType deviceType, bool checkAndroidDeviceForRoot, bool requestPartitionTableForRootedAndroidDevice)
            : this(taskHost,
            deviceType == DeviceType.AppleDevice,
            deviceType == DeviceType.AndroidDevice,
            checkAndroidDeviceForRoot,
            requestPartitionTableForRootedAndroidDevice)
        { }

        private MobileDeviceDispatcher(ITaskHost taskHost, bool checkAppleDevices, bool checkAndroidDevices, bool checkAndroidDeviceForRoot, bool requestPartitionTableForRootedAndroidDevice)
        {
            this.taskHost = taskHost;
            this.checkAppleDevices = checkAppleDevices;
            this.checkAndroidDevices = checkAndroidDevices;
            this.checkAndroidDeviceForRoot = checkAndroidDeviceForRoot;
            this.requestPartitionTableForRootedAndroidDevice = requestPartitionTableForRootedAndroidDevice;
            timer = new ManualThreadTimerSync("Checking mobile device state", state => CheckMobileDevices(), null,
                1000);

            // The first Usbmux/ADB probe runs on a worker thread so the constructor does not wait
            // for it. Until that probe runs, both state properties read false.
            TaskManager.QueueUserWorkItem(InitializeUsbmuxAndAdbStates, "Checking Usbmux and AdbClient from MobileDeviceDispatcher constructor");
        }


        private void InitializeUsbmuxAndAdbStates(object dummy)
        {
            // When a platform is not checked, its property stays false and its state event is
            // never raised.
            UsbmuxIsAvailable = checkAppleDevices && Usbmux.IsAvailable();
            IsAdbRunning = checkAndroidDevices && AdbClient.IsAdbRunning();

            if (checkAppleDevices)
            {
                ChangedUsbmuxState(UsbmuxIsAvailable);
            }
            if (checkAndroidDevices)
            {
                ChangedAdbState(IsAdbRunning);
            }
        }

        /// <summary>
        /// Written by the initial probe and by every Apple poll. ChangedUsbmuxState fires when the
        /// poll sees the value flip.
        /// </summary>
        public bool UsbmuxIsAvailable { get; private set; }

        public bool IsAdbRunning { get; private set; }

        /// <summary>
        /// Each check is wrapped separately in ExceptionHelper.SafeLoggedHandler. If a delegate
        /// throws before it assigns, that check's flag keeps false.
        /// </summary>
        private void CheckMobileDevices()
        {
            //Events can be raised
            var hasAppleDeviceUpdates = false;
            if (checkAppleDevices)
            {
                ExceptionHelper.SafeLoggedHandler(() =>
                {
                    hasAppleDeviceUpdates = CheckAppleDeviceUpdates();
                });
            }

            var hasAndroidDeviceUpdates = false;
            var hasAndroidDevicesWithoutDriversUpdates = false;
            if (checkAndroidDevices)
            {
                ExceptionHelper.SafeLoggedHandler(() =>
                {
                    hasAndroidDeviceUpdates = CheckAndroidDeviceUpdates();
                });
                ExceptionHelper.SafeLoggedHandler(() =>
                {
                    hasAndroidDevicesWithoutDriversUpdates = CheckAndroidDeviceWithoutDriversUpdate();
                });
            }

            // At most one SomethingHasChanged per pass, even when several sources changed
            // together.
            if (hasAppleDeviceUpdates || hasAndroidDeviceUpdates || hasAndroidDevicesWithoutDriversUpdates)
            {
                SomethingHasChanged();
            }

            // The per-device trace dump is built only when trace logging is enabled.
            if (taskHost.TaskLogger.IsTraceEnabled)
            {
                // Trace log of devices           
                if (checkAppleDevices)
                {
                    taskHost.TaskLogger.Trace("All found Apple devices:");
                    foreach (var keyValue in appleDevices)
                    {
                        taskHost.TaskLogger.Trace("{0}", keyValue.Value);
                    }
                }
                if (checkAndroidDevices)
                {
                    taskHost.TaskLogger.Trace("All found Android devices:");
                    foreach (var keyValue in androidDevices)
                    {
                        taskHost.TaskLogger.Trace("{0}", keyValue.Value);
                    }
                }
            }

        }

        /// <summary>
        /// Reconciles the stored Apple devices with the current Usbmux list using Except, which
        /// compares AppleDevice instances by their equality. Example: stored {A, B}, found {B, C}.
        /// C is added, A is checked for liveness and then removed, and the method returns true.
        /// </summary>
        private bool CheckAppleDeviceUpdates()
        {
            var oldUsbmuxIsAvailable = UsbmuxIsAvailable;
            // Usbmux
            UsbmuxIsAvailable = Usbmux.IsAvailable();
            if (oldUsbmuxIsAvailable != UsbmuxIsAvailable)
            {
                ChangedUsbmuxState(UsbmuxIsAvailable);
            }

            // With Usbmux unavailable, no scan is made and the stored devices are left as they
            // are. The availability change itself is reported only through ChangedUsbmuxState.
            if (!UsbmuxIsAvailable)
            {
                return false;
            }

            var result = false;

            var newDeviceList = AppleDevice.GetAllDevices().ToList();
            var newDevices = newDeviceList.Except(appleDevices.Values).ToList();
            var absentsDevices = appleDevices.Values.Except(newDeviceList).ToList();

            foreach (var newDevice in newDevices)
            {
                result = true;
                // Keyed by SerialNumber. If that serial is already present, the new instance is
                // not stored.
                appleDevices.TryAdd(newDevice.SerialNumber, newDevice);
            }

            foreach (var absentDevice in absentsDevices)
            {
                result = true;
                absentDevice.CheckIsAlive();
                AppleDevice absent;
                appleDevices.TryRemove(absentDevice.SerialNumber, out absent);
            }

            foreach (var device in appleDevices)
            {
                var appleDevice = device.Value;

                // Non-blocking, so a device whose monitor is held elsewhere is skipped this pass
                // and checked again on the next one.
                if (!Monitor.TryEnter(appleDevice))
                {
                    continue;
                }

                try
                {
                    // A difference between the cached Authorized value and a fresh CheckAuthorize
                    // result counts as a change.
                    if (appleDevice.Authorized != appleDevice.CheckAuthorize())
                    {
                        result = true;
                    }
                }
                finally
                {
                    Monitor.Exit(appleDevice);
                }
            }

            return result;
        }

        /// <returns>true if something has changed</returns>
        private bool CheckAndroidDeviceUpdates()
        {
            var oldIsAdbRunning = IsAdbRunning;
            IsAdbRunning = AdbClient.IsAdbRunning();
            if (oldIsAdbRunning != IsAdbRunning)
            {
                ChangedAdbState(IsAdbRunning);
            }

            if (IsAdbRunning)
            {
                return false;
            }

            var result = false;

            // Every device returned here is handled as new: events subscribed, stored by serial,
            // and given its own authorization thread.
            var devices = AndroidDevice.GetAvailableAndroidDevices(taskHost);

            // Add new android devices
            foreach (var device in devices)
            {
                result = true;

                SubscribeForDeviceEvents(device);
                androidDevices.TryAdd(device.SerialNumber, device);

                TrackAndroidDeviceAuthorization(device);
            }

            // Check all android devices is alive
            if (androidDevices.Any())
            {
                // The liveness checks run on a worker thread, so the poll does not wait on each
                // device.
                TaskManager.QueueUserWorkItem(
                    new Action<object>((o) =>
                        androidDevices.Values.ForEach(device => device.CheckIsAlive())), "Checking alive of android devices");
            }

            return result;
        }

        /// <summary>
        /// Invoked by the base observer. The partition table is read synchronously on the callback
        /// thread and stored by serial, where TryAdd keeps any existing table. The list just read
        /// is always passed to AddedAndroidPartitionInfo.
        /// </summary>
        protected override void AndroidDeviceOnConnected(AndroidDevice device)
        {
            SomethingHasChanged();

            if (requestPartitionTableForRootedAndroidDevice && device.IsRooted)
            {
                var androidPartitions = AndroidPartitionHelper.GetAndroidPartitionTable(device);
                androidPartitionTables.TryAdd(device.SerialNumber, androidPartitions);
                AddedAndroidPartitionInfo(device.SerialNumber, androidPartitions);
            }
        }


        /// <summary>
        /// Starts one background thread per device that loops until the device is authorized or the
        /// dispatcher is disposed. IsBackground keeps the thread from holding the process open.
        /// </summary>
        private void TrackAndroidDeviceAuthorization(AndroidDevice androidDevice)
        {
            var authorizationThread = new Thread(() =>
            {
                ExceptionHelper.SafeLoggedHandler(() =>
                {
                    while (!isDisposed && !androidDevice.Authorized)
                    {
                        var lockTaken = false;
                        try
                        {
                            // The monitor is the same one BackupAndroidDevice holds for a whole
                            // acquisition. While it is taken, this loop sleeps one second and
                            // retries instead of blocking.
                            Monitor.TryEnter(androidDevice, ref lockTaken);

                            if (!isDisposed && lockTaken)
                            {
                                // No sleep follows a successful call, so the pace of retries
                                // depends on CheckAuthorization. The loop re-reads Authorized
                                // after each call.
                                androidDevice.CheckAuthorization(true, checkAndroidDeviceForRoot);
                            }
                            else
                            {
                                Thread.Sleep(1000);
                            }
                        }
                        finally
                        {
                            if (lockTaken)
                            {
                                Monitor.Exit(androidDevice);
                            }
                        }
                    }
                });
            })
            {
                Name = string.Format("Check autherization android device {0}", androidDevice.SerialNumber),
                IsBackground = true
            };

            // Stored before Start so Dispose can find and join the thread.
            authorizationThreads.TryAdd(androidDevice.SerialNumber, authorizationThread);
            authorizationThread.Start();
        }


        /// <summary>
        /// Compares the current driverless USB devices with the stored list by PluggedAndroidDevice
        /// equality. Any addition or removal swaps in the new list wholesale and reports a change.
        /// </summary>
        private bool CheckAndroidDeviceWithoutDriversUpdate()
        {
            var result = false;

            var plggedDeviceWithoutDrivers =
                PluggedAndroidDevice.GetAllDevices().Where(device => !device.HasInstalledDriver).ToList();

            //Detect new Android Devices without Driver
            var newDevices = plggedDeviceWithoutDrivers.Except(androidDevicesWithoutDrivers).ToList();

            //Got absent Android devices
            var absentsDevices = androidDevicesWithoutDrivers.Except(plggedDeviceWithoutDrivers).ToList();

            //Store new Android Devices without Driver 
            if (newDevices.Any() || absentsDevices.Any())
            {
                // Publishes the freshly built list in one reference swap, so GetAnroidDevices
                // never sees a half-updated list.
                Interlocked.Exchange(ref androidDevicesWithoutDrivers, plggedDeviceWithoutDrivers);
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Types other than Android and Apple yield an empty sequence.
        /// </summary>
        public IEnumerable<MobileDevice> GetMobileDevicesOfType(DeviceType deviceType)
        {
            // ReSharper disable once ConvertIfStatementToReturnStatement
            if (deviceType == DeviceType.AndroidDevice)
            {
                return GetAnroidDevices(true);
            }

            if (deviceType == DeviceType.AppleDevice)
            {
                return GetAppleDevices();
            }

            return Enumerable.Empty<MobileDevice>();
        }

        /// <summary>
        /// Lazy sequence: Apple devices first, then Android devices including driverless ones. The
        /// dictionaries are read only when the sequence is enumerated.
        /// </summary>
        public IEnumerable<MobileDevice> GetAllMobileDevices()
        {
            foreach (var device in GetAppleDevices())
            {
                yield return device;
            }
            foreach (var device in GetAnroidDevices(true))
            {
                yield return device;
            }
        }

        /// <summary>
        /// An unauthorized Apple device is reported with Terms.Untrusted in place of its model name
        /// and its authorized flag false.
        /// </summary>
        private IEnumerable<MobileDevice> GetAppleDevices()
        {
            foreach (var device in appleDevices.Values)
            {
                if (device.Authorized)
                {
                    yield return new MobileDevice(DeviceType.AppleDevice, "Apple",
                        device.ModelName, device.SerialNumber, true, true, false);
                }
                else
                {
                    yield return new MobileDevice(DeviceType.AppleDevice, "Apple",
                        Terms.Untrusted, device.SerialNumber, false, true, false);
                }
            }
        }

        /// <summary>
        /// Driverless entries carry an empty serial and false for the other three flags, so they
        /// match no key in androidDevices or appleDevices.
        /// </summary>
        private IEnumerable<MobileDevice> GetAnroidDevices(bool getDevicesWithoutDrivers)
        {
            foreach (var device in androidDevices.Values)
            {
                yield return new MobileDevice(DeviceType.AndroidDevice, device.VendorName,
                    device.ProductName, device.SerialNumber, device.Authorized, true, device.IsRooted);
            }

            if (getDevicesWithoutDrivers)
            {
                foreach (var device in androidDevicesWithoutDrivers)
                {
                    yield return new MobileDevice(DeviceType.AndroidDevice, device.VendorName,
                        device.ProductName, string.Empty, false, false, false);
                }
            }
        }

        /// <summary> Return all properties for device </summary>
        /// <param name="mobileDevice">Device to request information</param>
        public IEnumerable<KeyValuePair<string, string>> GetMobileDeviceProperties(MobileDevice mobileDevice)
        {
            if (mobileDevice.Type == DeviceType.AndroidDevice)
            {
                AndroidDevice androidDevice;
                if (androidDevices.TryGetValue(mobileDevice.Serial, out androidDevice) &&
                    androidDevice != null && androidDevice.Authorized)
                {
                    yield return new KeyValuePair<string, string>(Terms.AndroidVersion,
                        androidDevice.AndroidVersion);
                    yield return new KeyValuePair<string, string>(Terms.SerialNumber,
                        androidDevice.SerialNumber);
                }
                androidDevice = null;
            }
            else if (mobileDevice.Type == DeviceType.AppleDevice)
            {
                AppleDevice appleDevice;
                if (appleDevices.TryGetValue(mobileDevice.Serial, out appleDevice) &&
                    appleDevice != null && appleDevice.Authorized)
                {
                    yield return new KeyValuePair<string, string>(Terms.IOsVersion, appleDevice.IOsVersion);
                    yield return new KeyValuePair<string, string>(Terms.SerialNumber, appleDevice.SerialNumber);
                    yield return new KeyValuePair<string, string>(Terms.DeviceName, appleDevice.DeviceName);
                }
                appleDevice = null;
            }
        }

        /// <summary>
        /// Matches with EqInvNoCase against every listed device, driverless ones included.
        /// FirstOrDefault returns the default when none matches.
        /// </summary>
        public MobileDevice GetDeviceBySerialNumber(string serialNumber)
        {
            return GetAllMobileDevices().FirstOrDefault(device => device.Serial.EqInvNoCase(serialNumber));
        }

        /// <summary>
        /// Returns null when no partition table was stored for that serial.
        /// </summary>
        public List<AndroidPartitionInfo> GetAndroidPartitionInfoOfDevice(string deviceSerialNumber)
        {
            List<AndroidPartitionInfo> result;
            androidPartitionTables.TryGetValue(deviceSerialNumber, out result);
            return result;
        }

        /// <summary>
        /// A serial missing from the dictionary leaves the device null, and the helper methods then
        /// throw. The taskHost parameter shadows the field of the same name.
        /// </summary>
        public void BackupDevice(MobileDevice mobileDevice, MobileImagerOptions options, ITaskHost taskHost, TaskStatusAccumulator statusAccumulator)
        {
            if (mobileDevice.Type == DeviceType.AndroidDevice)
            {
                AndroidDevice androidDevice;
                androidDevices.TryGetValue(mobileDevice.Serial, out androidDevice);
                BackupAndroidDevice(androidDevice, options, taskHost, statusAccumulator);
            }
            else if (mobileDevice.Type == DeviceType.AppleDevice)
            {
                AppleDevice appleDevice;
                appleDevices.TryGetValue(mobileDevice.Serial, out appleDevice);
                BackupAppleDevice(appleDevice, options, taskHost);
            }
        }

        private static void BackupAndroidDevice(AndroidDevice androidDevice, MobileImagerOptions options, ITaskHost taskHost, TaskStatusAccumulator statusAccumulator)
        {
            if (androidDevice == null)
            {
                throw new NullReferenceException(string.Format("Android device with serial number {0} had not found", options.SourceDeviceName));
            }

            // ReSharper disable once InconsistentlySynchronizedField
            lock (androidDevice)
            {
                AndroidAcquisitionHost androidAcquisition;
                // The options pick a root dd acquisition or an ADB backup. Both go through
                // AndroidAcquisitionHost.Run, whose result is written to options.DestinationPath.
                if (options.UseRootDdAcquisition)
                {
                    androidAcquisition = new AndroidRootedDdAcquisitionHost(androidDevice, options, taskHost, statusAccumulator);
                }
                else
                {
                    androidAcquisition = new AndroidDeviceAdbBackupHost(androidDevice, options, taskHost, statusAccumulator);
                }
                WelrafenImageHelper.GenerateAndSaveWelrafenImage(androidAcquisition.Run(),
                    options.DestinationPath);
            }
        }

        private void BackupAppleDevice(AppleDevice appleDevice, MobileImagerOptions options, ITaskHost taskHost)
        {
            if (appleDevice == null)
            {
                throw new NullReferenceException(string.Format("Apple device with serial number {0} had not found", options.SourceDeviceName));
            }
            // Unlike the Android path, no monitor is taken here, and the device name is passed to
            // the image writer as well.
            WelrafenImageHelper.GenerateAndSaveWelrafenImage(appleDevice.Backup(options, taskHost),
                options.DestinationPath, appleDevice.DeviceName);
        }

        /// <summary>
        /// Raises SomethingHasChanged only when an entry was actually removed, so a repeated
        /// disconnect for the same serial stays silent.
        /// </summary>
        protected override void AndroidDeviceDisconnect(AndroidDevice androidDevice)
        {
            if (RemoveAndroidDeviceFromList(androidDevice))
            {
                SomethingHasChanged();
            }
        }

        /// <summary>
        /// Unsubscribes first, then disposes the instance taken from the dictionary, which is the
        /// stored one and not necessarily the argument. The partition table for the serial is
        /// dropped as well.
        /// </summary>
        private bool RemoveAndroidDeviceFromList(AndroidDevice androidDevice)
        {
            UnsubscribeForDeviceEvents(androidDevice);

            AndroidDevice removed;
            var removedFromList = androidDevices.TryRemove(androidDevice.SerialNumber, out removed);
            if (removedFromList)
            {
                removed.Dispose();
            }

            List<AndroidPartitionInfo> removedPartitions;
            androidPartitionTables.TryRemove(androidDevice.SerialNumber, out removedPartitions);

            return removedFromList;
        }

        /// <summary>
        /// Order matters. The flag ends the authorization loops, the timer is stopped, each thread
        /// is joined (which waits for any CheckAuthorization call in progress), and only then are
        /// the devices removed and disposed.
        /// </summary>
        public void Dispose()
        {
            isDisposed = true;
            timer.Dispose();
            foreach (var authorizationThread in authorizationThreads.Values)
            {
                authorizationThread.Join();
            }

            // ReSharper disable once LoopCanBeConvertedToQuery
            foreach (var androidDevice in androidDevices.Values)
            {
                RemoveAndroidDeviceFromList(androidDevice);
            }
        }

        protected override void AndroidDeviceNeedStartBackup(AndroidDevice androidDevice)
        {
            // Reports to the task host, under the key "DeviceBackupStatus", that the device is
            // waiting for the backup to be confirmed.
            taskHost.OnCustomDataReady("DeviceBackupStatus",
                 new DeviceBackupStatus(DeviceBackupStatusValue.WaitingForConfirmBackup));
        }

        protected override void AndroidDeviceNeedAuth(AndroidDevice androidDevice)
        {
            // Same key as the backup prompt, but reports that the device is waiting for
            // authorization.
            taskHost.OnCustomDataReady("DeviceBackupStatus",
                 new DeviceBackupStatus(DeviceBackupStatusValue.WaitingForAuth));
        }
    }
}
