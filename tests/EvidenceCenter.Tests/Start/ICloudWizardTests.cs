using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BradaLin.Utils;
using EvidenceCenter.Forms;
using EvidenceCenter.Forms.Acquisition;
using EvidenceCenter.Forms.Acquisition.Cloud;
using EvidenceCenter.Helpers;
using EvidenceCenter.Tests.CloudMain;
using EvidenceCenter.Tests.Ui;
using Telerik.WinControls.UI;
using Wizard;
using Xunit;
using TaskStatus = EvidenceCenter.Base.TaskStatus;

namespace EvidenceCenter.Tests.Start
{
    /// <summary>
    /// The iCloud job clicked through the wizard's own pages in TaskHost.exe, against the stand-in
    /// cloud server started here (its address passed to TaskHost, which points the code at it).
    /// </summary>
    public sealed class ICloudWizardTests : IDisposable
    {
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ec-icloud-" + Guid.NewGuid().ToString("N"))).FullName;
        private readonly CloudServer.CloudServer server = new CloudServer.CloudServer(CloudDownloadTaskTests.DataFolder);

        public void Dispose()
        {
            server.Dispose();
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ICloudChosenInTheWizardSignsInWithTwoFactorCodeAndLogsTheDevicesWithBackup()
        {
            var target = Path.Combine(folder, "icloud");
            int percents = 100;

            Assert.Equal(UiHelper.GetOperationName(TaskStatus.Success, ref percents) + " unanswered 0",
                WizardHost.Host(folder, typeof(ICloudWizardTests), nameof(RunICloudFlow), server.Start() + "|" + target).Trim());
            // The devices with backup go to the task log that the progress page shows.
            var log = string.Concat(Directory.GetFiles(Path.Combine(folder, "Logs"), "*Cloud imager*").Select(File.ReadAllText));
            Assert.Contains("Device Jane's iPhone (iPhone12,1, iOS 17.2, serial F2LXK0ABCD12, UDID 00008030-001A2B3C4D5E6F70): snapshot 2,", log);
            Assert.Contains("Device Jane's iPad (iPad7,5, iOS 16.7, serial DMPX12345678, UDID 5a1b2c3d4e5f60718293a4b5c6d7e8f901234567): snapshot 1,", log);
        }

        /// <summary>
        /// The wizard's pages clicked as a user would: Cloud, iCloud, Login/Password with Apple ID and
        /// password, Next, the target folder, Next; the code prompt answered with the trusted device,
        /// then the code. Returns the progress page's final status and how many answers were left.
        /// </summary>
        public static string RunICloudFlow(string argument)
        {
            CloudEndpoints.ServerUrl = argument.Split('|')[0];
            var target = argument.Split('|')[1];
            var answers = new Queue<string>(new[] { "1", "424242" });
            return WizardHost.RunToStatus((wizard, page, open) =>
            {
                var prompt = open.OfType<TextBoxDialog>().FirstOrDefault(f => f.Visible && f.DialogResult == DialogResult.None);
                if (prompt != null)
                {
                    prompt.EnteredText = answers.Dequeue();
                    prompt.DialogResult = DialogResult.OK;
                    return;
                }
                if (page is SelectAcquisitionTypePage)
                {
                    UiTestEnvironment.Find<Button>(page, "btCloud").PerformClick();
                }
                else if (page is SelectCloudTypePage)
                {
                    UiTestEnvironment.Find<Button>(page, "btiCloud").PerformClick();
                }
                else if (page is CloudAuthenticationOptionsPage && open.Length == 1)
                {
                    ((RadioButton)UiTestEnvironment.Find<RadRadioButton>(page, "Login/Password").Controls[0]).PerformClick();
                    UiTestEnvironment.Find<Control>(page, "loginTextbox").Text = "jane@example.com";
                    UiTestEnvironment.Find<Control>(page, "passwordTextbox").Text = "correct horse";
                    wizard.GetWizardButton(WizardButtons.Next).PerformClick();
                }
                else if (page is CloudCapabilitiesOptionsPage && open.Length == 1)
                {
                    UiTestEnvironment.Find<Control>(page, "tbTargetFolder").Text = target;
                    wizard.GetWizardButton(WizardButtons.Next).PerformClick();
                }
            }) + " unanswered " + answers.Count;
        }
    }
}
