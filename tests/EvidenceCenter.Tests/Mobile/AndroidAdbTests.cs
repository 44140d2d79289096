using System;
using System.IO;
using System.Linq;
using System.Threading;
using AndroidPhone;
using EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition;
using Xunit;

namespace EvidenceCenter.Tests.Mobile
{
    /// <summary>
    /// The program's ADB layer (AndroidDevice, its streams and messages) against the stand-in phone,
    /// reached through the WinUsbNet stand-in.
    /// </summary>
    [Collection("StandInPhone")]
    public class AndroidAdbTests
    {
        [Fact]
        public void HandshakeThenShellReadsVersionModelAndRoot()
        {
            using (var usb = new PhoneOnUsb(o => { o.Rooted = true; o.Model = "Pixel StandIn"; o.AndroidVersion = "9"; }))
            using (var device = usb.FindDevice())
            {
                var prompts = 0;
                // With an accepting phone the prompt fires exactly once.
                device.NeedAuth += d => prompts++;

                device.CheckAuthorization(true, true);

                Assert.True(device.Authorized);
                Assert.Equal(1, prompts);
                Assert.Equal("Pixel StandIn", device.ProductName);
                Assert.Equal("9", device.AndroidVersion);
                Assert.True(device.IsRooted);
            }
        }

        [Fact]
        public void RefusedKeyKeepsAskingAndNeverAuthorizes()
        {
            using (var usb = new PhoneOnUsb(o => o.Auth = AuthMode.Deny))
            using (var device = usb.FindDevice())
            {
                var prompts = 0;
                // The handler runs on the connecting thread while this thread reads the count,
                // hence Interlocked.
                device.NeedAuth += d => Interlocked.Increment(ref prompts);
                Exception error = null;
                // CheckAuthorization blocks while the phone refuses the key, so it runs on its own
                // thread.
                var connecting = new Thread(() =>
                {
                    try { device.CheckAuthorization(false, false); }
                    catch (Exception e) { error = e; }
                });
                connecting.Start();

                // AuthDelay is 100 ms in PhoneOnUsb, so two prompts fit easily in 15 s.
                Assert.True(SpinWait.SpinUntil(() => prompts >= 2, 15000), "the host should offer its key again");
                Assert.False(device.Authorized);
                Assert.Equal(PromptState.AllowUsbDebugging, usb.Phone.Prompt);

                // Unplugging is the only way out here. The blocked call must then end with an
                // exception, with the device still unauthorized.
                usb.Phone.Unplug();
                Assert.True(connecting.Join(15000));
                Assert.NotNull(error);
                Assert.False(device.Authorized);
            }
        }

        [Fact]
        public void BackupSendsPlainFlagsAndDeliversTheStream()
        {
            var backup = Path.GetTempFileName();
            try
            {
                var bytes = new byte[700 * 1024];
                new Random(8).NextBytes(bytes);
                File.WriteAllBytes(backup, bytes);
                using (var usb = new PhoneOnUsb(o => { o.BackupFile = backup; o.AndroidVersion = "9"; }))
                using (var device = usb.FindDevice())
                using (var received = new MemoryStream())
                using (var source = device.Backup(true, false, true))
                {
                    // Only the first BytesRead bytes of Data are valid.
                    source.DataAvailable += (s, e) => received.Write(e.Data, 0, e.BytesRead);
                    // Start returns only after the whole stream has been delivered, since the byte
                    // comparison follows directly.
                    source.Start();

                    // The three flags come out as -apk and -noshared, followed by -all and
                    // -system.
                    Assert.Equal(new[] { "-apk", "-noshared", "-all", "-system" }, usb.Phone.LastBackupArguments);
                    Assert.Equal(bytes, received.ToArray());
                }
            }
            finally
            {
                File.Delete(backup);
            }
        }

        [Fact]
        public void UnpluggedDuringBackupReportsDisconnect()
        {
            var backup = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(backup, new byte[2 * 1024 * 1024]);
                // The phone drops after 600 KB of the 2 MB file, so the disconnect happens
                // mid-stream.
                using (var usb = new PhoneOnUsb(o => { o.BackupFile = backup; o.UnplugAfterBytes = 600 * 1024; }))
                using (var device = usb.FindDevice())
                {
                    var disconnected = false;
                    device.Disconnect += d => disconnected = true;
                    var source = device.Backup(false, false, false);

                    // The disconnect surfaces from Start as an AccessViolationException, and the
                    // Disconnect event fires as well.
                    var error = Assert.Throws<AccessViolationException>(() => source.Start());

                    Assert.Equal("Device was disconnected", error.Message);
                    Assert.True(disconnected);
                }
            }
            finally
            {
                File.Delete(backup);
            }
        }
    }
}
