using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EvidenceCenter.Acquisition.MobileImager;
using EvidenceCenter.Base;
using EvidenceCenter.Forms.Acquisition;
using EvidenceCenter.Forms.Acquisition.Mobile;
using EvidenceCenter.Helpers;
using EvidenceCenter.Tests.Apple;
using EvidenceCenter.Tests.Mobile;
using EvidenceCenter.Tests.Ui;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;
using Wizard;
using Xunit;
using CheckableItem = EvidenceCenter.Forms.Acquisition.Mobile.AdvanceAndroidDdBackupOptionsDialog.CheckableItem;

namespace EvidenceCenter.Tests.Start
{
    /// <summary>
    /// The mobile jobs clicked through the wizard's own pages in TaskHost.exe, against the stand-in
    /// phone started here (TaskHost and ApplicationClient inherit the variable that points the
    /// WinUsbNet stand-in at it).
    /// </summary>
    [Collection("StandInPhone")]
    public class MobileWizardTests : IDisposable
    {
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ec-mobile-" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        internal static string Success()
        {
            int percents = 100;
            return UiHelper.GetOperationName(TaskStatus.Success, ref percents);
        }

        private string Source(string name, int size)
        {
            var bytes = new byte[size];
            new Random(size).NextBytes(bytes);
            File.WriteAllBytes(Path.Combine(folder, name), bytes);
            return Path.Combine(folder, name);
        }

        [Fact]
        public void AndroidAdbBackupChosenInTheWizardWritesWhatThePhoneSent()
        {
            var backup = Source("phone.bin", 200 * 1024);
            var output = Path.Combine(folder, "out", "phone.ab");
            using (var usb = new PhoneOnUsb(o => o.BackupFile = backup))
            {
                Assert.Equal(Success(), WizardHost.Host(folder, typeof(MobileWizardTests), nameof(RunAndroidFlow), output).Trim());
                // What was unticked in the advanced dialog reaches the phone through the worker process.
                Assert.Equal(new[] { "-noapk", "-noshared", "-all", "-system" }, usb.Phone.LastBackupArguments);
            }
            Assert.Equal(File.ReadAllBytes(backup), File.ReadAllBytes(output));
            // The backup is recorded in a manifest beside it.
            Assert.Contains("phone.ab", File.ReadAllText(Path.ChangeExtension(output, ".belkaml")));
        }

        [Fact]
        public void RootedDdOfTwoPartitionsChosenInTheWizardGivesTheirImages()
        {
            var partitions = new[] { Source("boot", 64 * 1024), Source("system", 32 * 1024), Source("userdata", 48 * 1024) };
            // The .ab typed first becomes .belkaml once dd is chosen, in the file name only.
            var output = Path.Combine(folder, "j.abbott", "phone.ab");
            using (var usb = new PhoneOnUsb(o =>
            {
                o.Rooted = true;
                o.Partitions.AddRange(partitions.Select(p => new KeyValuePair<string, string>(Path.GetFileName(p), p)));
            }))
            {
                Assert.Equal(Success(), WizardHost.Host(folder, typeof(MobileWizardTests), nameof(RunRootedDdFlow), output, "p1 p3").Trim());
                var images = Path.Combine(folder, "j.abbott", usb.Phone.Options.Serial + "-mmcblk0p");
                Assert.Equal(File.ReadAllBytes(partitions[0]), File.ReadAllBytes(images + "1.dd"));
                Assert.Equal(File.ReadAllBytes(partitions[2]), File.ReadAllBytes(images + "3.dd"));
                Assert.False(File.Exists(images + "2.dd"));
                Assert.True(File.Exists(Path.ChangeExtension(output, ".belkaml")));
            }
        }

        [Fact]
        public void RootedDdOfAPhoneThatListsNoPartitionsEndsFailed()
        {
            using (new PhoneOnUsb(o => o.Rooted = true))
            {
                int percents = 0;
                Assert.Equal(UiHelper.GetOperationName(TaskStatus.Failed, ref percents), WizardHost.Host(folder, typeof(MobileWizardTests), nameof(RunRootedDdFlow), Path.Combine(folder, "out", "phone.belkaml"), "").Trim());
            }
        }

        /// <summary>
        /// Mobile, Android, the listed phone, ADB backup to output, apps and the memory card unticked
        /// in the advanced dialog, Next.
        /// </summary>
        public static string RunAndroidFlow(string output)
        {
            var asked = false;
            var chosen = false;
            return RunFlow("btAndroidDevice", (wizard, page, open) =>
            {
                var dialog = open.OfType<AdvanceAdbBackupOptionsDialog>().SingleOrDefault();
                if (dialog != null)
                {
                    UiTestEnvironment.Find<RadCheckBox>(dialog, "cbCopyApk").Checked = false;
                    UiTestEnvironment.Find<RadCheckBox>(dialog, "cbCopySd").Checked = false;
                    chosen = true;
                    UiTestEnvironment.Find<RadButton>(dialog, "btOK").PerformClick();
                }
                else if (open.Length == 1 && chosen)
                {
                    wizard.GetWizardButton(WizardButtons.Next).PerformClick();
                }
                else if (open.Length == 1 && !asked && ListedDevice(page) != null)
                {
                    asked = true;
                    ListedDevice(page).Selected = true;
                    UiTestEnvironment.Find<RadRadioButton>(page, "rbAdbBackup").IsChecked = true;
                    UiTestEnvironment.Find<Control>(page, "tbImagePath").Text = output;
                    ClickLater(page, "llAdbBackupAdvanceOptions");
                }
            });
        }

        /// <summary>
        /// Mobile, Android, the listed rooted phone, output, dd backup, its partitions in the
        /// advanced dialog with only those ending in one of the space-separated ticked
        /// (none: the dialog is not opened), Next.
        /// </summary>
        public static string RunRootedDdFlow(string output, string ticked)
        {
            var asked = false;
            var chosen = false;
            return RunFlow("btAndroidDevice", (wizard, page, open) =>
            {
                var dialog = open.OfType<AdvanceAndroidDdBackupOptionsDialog>().SingleOrDefault();
                if (dialog != null)
                {
                    var items = UiTestEnvironment.Find<RadGridView>(dialog, "gvPartitions").Rows.Select(r => r.DataBoundItem).OfType<CheckableItem>().ToList();
                    if (items.Count == 0)
                        return;
                    // In tree order: the disk first, then its partitions.
                    items.ForEach(i => i.ToggleState = ticked.Split(' ').Any(i.ShortPath.EndsWith) ? ToggleState.On : ToggleState.Off);
                    chosen = true;
                    UiTestEnvironment.Find<RadButton>(dialog, "btOK").PerformClick();
                }
                else if (open.Length == 1 && chosen)
                {
                    wizard.GetWizardButton(WizardButtons.Next).PerformClick();
                }
                else if (open.Length == 1 && !asked && ListedDevice(page)?.Device.IsRooted == true)
                {
                    asked = true;
                    ListedDevice(page).Selected = true;
                    UiTestEnvironment.Find<Control>(page, "tbImagePath").Text = output;
                    UiTestEnvironment.Find<RadRadioButton>(page, "rbDdBackup").IsChecked = true;
                    if (ticked.Length == 0)
                        wizard.GetWizardButton(WizardButtons.Next).PerformClick();
                    else
                        ClickLater(page, "llDdBackupAdvanceOptions");
                }
            });
        }

        /// <summary>Clicks the link after this tick returns, since the dialog it opens is modal.</summary>
        private static void ClickLater(Control page, string name)
        {
            var link = UiTestEnvironment.Find<Control>(page, name);
            page.BeginInvoke((Action)(() => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(link, new object[] { EventArgs.Empty })));
        }

        /// <summary>Mobile, Apple, the listed iPhone, the destination folder, Next.</summary>
        public static string RunAppleFlow(string destination)
        {
            return RunFlow("btAppleDevice", (wizard, page, open) =>
            {
                var phone = ListedDevice(page);
                if (phone == null)
                    return;
                phone.Selected = true;
                UiTestEnvironment.Find<Control>(page, "tbImagePath").Text = destination;
                wizard.GetWizardButton(WizardButtons.Next).PerformClick();
            });
        }

        private static DeviceInfoControl ListedDevice(Control page)
        {
            return page.Controls.Find("lbDevices", true).Cast<PanelListControl>().Single().Items.OfType<DeviceInfoControl>()
                .FirstOrDefault(d => d.Device.Authorized);
        }

        /// <summary>
        /// Mobile and the device button; on the options page each tick goes to onOptionsPage with
        /// the open forms; returns the progress page's final status.
        /// </summary>
        private static string RunFlow(string deviceButton, Action<AcquisitionWizard, InternalWizardPage, Form[]> onOptionsPage)
        {
            return WizardHost.RunToStatus((wizard, page, open) =>
            {
                if (page is SelectAcquisitionTypePage)
                {
                    UiTestEnvironment.Find<Button>(page, "btMobile").PerformClick();
                }
                else if (page is SelectMobileAcquisitionTypePage)
                {
                    UiTestEnvironment.Find<RadButton>(page, deviceButton).PerformClick();
                }
                else if (page is AcquireMobileOptionsPage)
                {
                    onOptionsPage(wizard, page, open);
                }
            });
        }
    }

    /// <summary>The same for an iPhone: the stand-in's backup under the destination's &lt;serial&gt; folder.</summary>
    [Collection("StandInIPhone")]
    public class AppleWizardTests
    {
        [Fact]
        public void AppleBackupChosenInTheWizardLandsInTheSerialsFolder()
        {
            using (var phone = new StandInIPhone())
            {
                Assert.Equal(MobileWizardTests.Success(), WizardHost.Host(phone.Folder, typeof(MobileWizardTests), nameof(MobileWizardTests.RunAppleFlow), phone.Destination).Trim());
                Assert.True(File.Exists(Path.Combine(phone.Destination, StandInIPhone.Udid, "Manifest.plist")));
                Assert.Single(Directory.GetFiles(phone.Destination, "*.belkaml"));
            }
        }

        [Fact]
        public void LockedPairedIPhoneChosenInTheWizardEndsFailedWithNothingWritten()
        {
            using (var phone = new StandInIPhone("locked", "paired"))
            {
                int percents = 0;
                Assert.Equal(UiHelper.GetOperationName(TaskStatus.Failed, ref percents), WizardHost.Host(phone.Folder, typeof(MobileWizardTests), nameof(MobileWizardTests.RunAppleFlow), phone.Destination).Trim());
                Assert.Empty(Directory.GetFileSystemEntries(phone.Destination));
            }
        }
    }
}
