using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EvidenceCenter.Base;
using EvidenceCenter.Forms.Acquisition;
using EvidenceCenter.Forms.Acquisition.Mobile;
using EvidenceCenter.Helpers;
using EvidenceCenter.Tests.Mobile;
using EvidenceCenter.Tests.Ui;
using Telerik.WinControls.UI;
using Wizard;
using Xunit;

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

        private static string Success()
        {
            int percents = 100;
            return UiHelper.GetOperationName(TaskStatus.Success, ref percents);
        }

        [Fact]
        public void AndroidAdbBackupChosenInTheWizardWritesWhatThePhoneSent()
        {
            var backup = Path.Combine(folder, "phone.bin");
            var bytes = new byte[200 * 1024];
            new Random(12).NextBytes(bytes);
            File.WriteAllBytes(backup, bytes);
            var output = Path.Combine(folder, "out", "phone.ab");
            using (var usb = new PhoneOnUsb(o => o.BackupFile = backup))
            {
                Assert.Equal(Success(), WizardHost.Host(folder, typeof(MobileWizardTests), nameof(RunAndroidFlow), output).Trim());
            }
            Assert.Equal(bytes, File.ReadAllBytes(output));
        }

        /// <summary>
        /// Mobile, Android, the listed phone, ADB backup to output, Next; returns the progress
        /// page's final status.
        /// </summary>
        public static string RunAndroidFlow(string output)
        {
            string result = null;
            WizardHost.RunWithForms(WizardHost.StartBehindTheGate().Run, open =>
            {
                var wizard = open.OfType<AcquisitionWizard>().Single();
                var page = wizard.ActivePage;
                if (page is SelectAcquisitionTypePage)
                {
                    UiTestEnvironment.Find<Button>(page, "btMobile").PerformClick();
                }
                else if (page is SelectMobileAcquisitionTypePage)
                {
                    UiTestEnvironment.Find<RadButton>(page, "btAndroidDevice").PerformClick();
                }
                else if (page is AcquireMobileOptionsPage && open.Length == 1)
                {
                    var phone = page.Controls.Find("lbDevices", true).Cast<PanelListControl>().Single().Items.OfType<DeviceInfoControl>()
                        .FirstOrDefault(d => d.Device.Authorized);
                    if (phone == null)
                        return;
                    phone.Selected = true;
                    UiTestEnvironment.Find<RadRadioButton>(page, "rbAdbBackup").IsChecked = true;
                    UiTestEnvironment.Find<Control>(page, "tbImagePath").Text = output;
                    wizard.GetWizardButton(WizardButtons.Next).PerformClick();
                }
                else if (page is AcquireProgressPage && UiTestEnvironment.Find<Control>(page, "lbTaskStatus").Visible)
                {
                    result = UiTestEnvironment.Find<Control>(page, "lbTaskStatus").Text;
                    wizard.Close();
                }
            });
            Program.DisposeLogEngine();
            return result;
        }
    }
}
