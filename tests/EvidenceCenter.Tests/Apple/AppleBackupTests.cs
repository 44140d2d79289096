using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;
using ElsaTia;
using EvidenceCenter.Acquisition.MobileImager;
using EvidenceCenter.Base;
using Xunit;

namespace EvidenceCenter.Tests.Apple
{
    /// <summary>
    /// Apple backups run by MobileDeviceDispatcher against the stand-in iPhone and usbmuxd, through
    /// libimobiledevice's command names.
    /// </summary>
    [Collection("StandInIPhone")]
    public class AppleBackupTests
    {
        /// <summary>
        /// The device shows up some time after the dispatcher starts, so this polls for up to 15 s.
        /// </summary>
        private static MobileDevice FindPhone(MobileDeviceDispatcher dispatcher)
        {
            MobileDevice device = null;
            Assert.True(SpinWait.SpinUntil(() => (device = dispatcher.GetDeviceBySerialNumber(StandInIPhone.Udid)) != null, 15000));
            return device;
        }

        private static MobileImagerOptions Options(StandInIPhone phone) => new MobileImagerOptions
        {
            DeviceType = DeviceType.AppleDevice,
            SourceDeviceName = StandInIPhone.Udid,
            DestinationPath = phone.Destination
        };

        [Fact]
        public void BackupLandsInTheSerialsFolderWithItsManifest()
        {
            using (var phone = new StandInIPhone())
            using (var dispatcher = new MobileDeviceDispatcher(phone.Host, DeviceType.AppleDevice, false, false))
            {
                // BackupDevice returns only once it is done, so the files can be checked right
                // after it.
                dispatcher.BackupDevice(FindPhone(dispatcher), Options(phone), phone.Host, new TaskStatusAccumulator());

                var backup = Path.Combine(phone.Destination, StandInIPhone.Udid);
                Assert.True(File.Exists(Path.Combine(backup, "Manifest.plist")));
                // A file of the sample phone lands under a folder named after the first two
                // characters of its file name.
                Assert.True(File.Exists(Path.Combine(backup, "3d", "3d0d7e5fb2ce288813306e4d4636395e047a3d28")));
                var manifest = Directory.GetFiles(phone.Destination, "*.belkaml").Single();
                // The manifest is named after the phone's device name, not its serial.
                Assert.Equal("Stand-in iPhone.belkaml", Path.GetFileName(manifest));
                WelrafenImage image;
                using (var stream = File.OpenRead(manifest))
                    image = (WelrafenImage)new XmlSerializer(typeof(WelrafenImage)).Deserialize(stream);
                Assert.Equal(BackupType.ITunes, image.Backups.Single().Type);
                Assert.Equal(StandInIPhone.Udid, image.Backups.Single().Path);
                // An unlocked, trusted phone is reported only as InProgress, exactly once.
                Assert.Equal(new[] { DeviceBackupStatusValue.InProgress }, phone.Host.Statuses.ToArray());
            }
        }

        [Fact]
        public void LockedUntrustedPhoneIsWaitedForUntilUnlockedAndTrusted()
        {
            using (var phone = new StandInIPhone("locked", "untrusted"))
            using (var dispatcher = new MobileDeviceDispatcher(phone.Host, DeviceType.AppleDevice, false, false))
            {
                var device = FindPhone(dispatcher);
                Assert.False(device.Authorized);
                // The backup blocks while it waits on the phone, so it runs on its own thread
                // while this one clears the states.
                var backup = new Thread(() => dispatcher.BackupDevice(device, Options(phone), phone.Host, new TaskStatusAccumulator()));
                backup.Start();

                Assert.True(SpinWait.SpinUntil(() => phone.Host.Reported(DeviceBackupStatusValue.WaitingForUnlockDevice), 15000));
                phone.Clear("locked");
                Assert.True(SpinWait.SpinUntil(() => phone.Host.Reported(DeviceBackupStatusValue.WaitingForTrustThePc), 15000));
                // Nothing may be written while the phone is still untrusted.
                Assert.False(Directory.Exists(Path.Combine(phone.Destination, StandInIPhone.Udid)));
                phone.Clear("untrusted");

                Assert.True(backup.Join(30000));
                // The statuses arrive in this order, each only once, although the waits were
                // polled.
                Assert.Equal(new[] { DeviceBackupStatusValue.WaitingForUnlockDevice, DeviceBackupStatusValue.WaitingForTrustThePc,
                    DeviceBackupStatusValue.InProgress }, phone.Host.Statuses.ToArray());
                Assert.True(File.Exists(Path.Combine(phone.Destination, StandInIPhone.Udid, "Manifest.plist")));
            }
        }

        [Fact]
        public void StoppedUsbmuxdIsReportedAsUnavailable()
        {
            using (var phone = new StandInIPhone())
            using (var dispatcher = new MobileDeviceDispatcher(phone.Host, DeviceType.AppleDevice, false, false))
            {
                FindPhone(dispatcher);
                Assert.True(dispatcher.UsbmuxIsAvailable);
                var states = new System.Collections.Concurrent.ConcurrentQueue<bool>();
                // The event is raised off the test thread, hence the concurrent queue.
                dispatcher.ChangedUsbmuxState += states.Enqueue;

                phone.UsbmuxdRunning = false;

                Assert.True(SpinWait.SpinUntil(() => states.Contains(false), 15000));
                Assert.False(dispatcher.UsbmuxIsAvailable);
            }
        }
    }
}
