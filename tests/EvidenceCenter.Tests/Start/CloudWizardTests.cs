using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BradaLin.Utils;
using TaskStatus = EvidenceCenter.Base.TaskStatus;
using EvidenceCenter.Forms.Acquisition;
using EvidenceCenter.Forms.Acquisition.Cloud;
using EvidenceCenter.Helpers;
using EvidenceCenter.Tests.Ui;
using Telerik.WinControls.UI;
using Wizard;
using Xunit;
using static EvidenceCenter.Tests.CloudMain.CloudDownloadTaskTests;

namespace EvidenceCenter.Tests.Start
{
    /// <summary>
    /// Cloud acquisitions clicked through the wizard's own pages in TaskHost.exe, against the
    /// stand-in cloud server started here (its address is passed to TaskHost as the argument).
    /// </summary>
    public sealed class CloudWizardTests : IDisposable
    {
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ec-cloud-wizard-" + Guid.NewGuid().ToString("N"))).FullName;
        /// <summary>
        /// DataFolder comes from the static import of CloudDownloadTaskTests.
        /// </summary>
        private readonly CloudServer.CloudServer server = new CloudServer.CloudServer(DataFolder);

        public void Dispose()
        {
            server.Dispose();
            Directory.Delete(folder, true);
        }

        private static string Success()
        {
            // This is the status text the progress page shows at 100 percent.
            int percents = 100;
            return UiHelper.GetOperationName(TaskStatus.Success, ref percents);
        }

        [Fact]
        public void DriveWithARefreshTokenTypedInSavesTheServersFiles()
        {
            // Runs RunDriveFlow inside TaskHost with the server's address as its argument. The
            // trimmed output is the final status.
            Assert.Equal(Success(), WizardHost.Host(folder, typeof(CloudWizardTests), nameof(RunDriveFlow), server.Start()).Trim());

            // The flows type Environment.CurrentDirectory + "\cloud" as the target, and this reads
            // folder\cloud, so the hosted run's current directory is the test folder.
            var image = Manifest(Path.Combine(folder, "cloud"));
            var saved = image.Files.ToDictionary(f => Path.GetFileName(f.FilePath));
            // Ordinal order puts the capitalised "Budget.xlsx" before the lower-case names.
            Assert.Equal(new[] { "Budget.xlsx", "notes.txt", "report.csv" }, saved.Keys.OrderBy(n => n, StringComparer.Ordinal));
            Assert.Equal(File.ReadAllBytes(Drive("notes.txt")), File.ReadAllBytes(saved["notes.txt"].FilePath));
            Assert.Equal(File.ReadAllBytes(Drive("report.csv")), File.ReadAllBytes(saved["report.csv"].FilePath));
            // The Drive file named "Budget" is saved as Budget.xlsx.
            Assert.Equal(File.ReadAllBytes(Drive("Budget")), File.ReadAllBytes(saved["Budget.xlsx"].FilePath));
            // The file's comment and its reply are notes on that file.
            Assert.Equal(saved["notes.txt"].Id, image.Notes.Single(n => n.Body == "Which room exactly?").CloudFileId);
            Assert.Equal(saved["notes.txt"].Id, image.Notes.Single(n => n.Body == "Room 4, second floor.").CloudFileId);
        }

        [Fact]
        public void PlusSignedInByTheConsentScreenGivesTheUserAndTheCirclePeople()
        {
            Assert.Equal(Success(), WizardHost.Host(folder, typeof(CloudWizardTests), nameof(RunPlusFlow), server.Start()).Trim());

            var contacts = Manifest(Path.Combine(folder, "cloud")).Contacts;
            // IsOwner is compared with true, so for the others != true covers both false and null.
            Assert.Equal("Alice Example", contacts.Single(c => c.IsOwner == true).Uin);
            Assert.Equal(new[] { "Bob Builder", "Carol Singer" }, contacts.Where(c => c.IsOwner != true).Select(c => c.Uin).OrderBy(n => n, StringComparer.Ordinal));
        }

        /// <summary>
        /// Cloud, Google Plus, Next with the consent screen (answered by the stand-in server while
        /// the waiting page shows), every capability with the target folder "cloud", Next.
        /// </summary>
        public static string RunPlusFlow(string serverUrl)
        {
            // A null token leaves the refresh-token switch off, so sign-in goes through the
            // consent screen.
            return RunCloudFlow(serverUrl, "btGooglePlus", null);
        }

        [Fact]
        public void BackOnTheWaitingPageStopsTheConsentScreenSignIn()
        {
            // This text is built in RunBackDuringConsent from the page Back led to and whether the
            // held request was closed.
            Assert.Equal("CloudAuthenticationOptionsPage, consent request dropped", WizardHost.Host(folder, typeof(CloudWizardTests), nameof(RunBackDuringConsent)).Trim());
        }

        /// <summary>
        /// Cloud, Google Drive, Next with the consent screen against a server that never answers it,
        /// Back on the waiting page; returns the page Back led to and whether the sign-in dropped
        /// its request.
        /// </summary>
        public static string RunBackDuringConsent(string unused)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var consentAsked = new ManualResetEvent(false);
            var consentDropped = new ManualResetEvent(false);
            new Thread(() =>
            {
                while (true)
                {
                    // Each connection gets its own thread, so a held consent request never delays
                    // answers to other requests.
                    var client = listener.AcceptTcpClient();
                    new Thread(() => HoldConsent(client, consentAsked, consentDropped)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
            CloudEndpoints.ServerUrl = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";
            string result = null;
            // MaxValue means Back has not been pressed yet. After Back returns to the options
            // page, this stops Next being clicked again.
            var back = DateTime.MaxValue;
            WizardHost.RunWithForms(WizardHost.StartBehindTheGate().Run, open =>
            {
                var wizard = open.OfType<AcquisitionWizard>().Single();
                var page = wizard.ActivePage;
                if (page is SelectAcquisitionTypePage)
                    UiTestEnvironment.Find<Button>(page, "btCloud").PerformClick();
                else if (page is SelectCloudTypePage)
                    UiTestEnvironment.Find<Button>(page, "btGoogleDrive").PerformClick();
                else if (page is CloudAuthenticationOptionsPage && back == DateTime.MaxValue)
                    wizard.GetWizardButton(WizardButtons.Next).PerformClick();
                else if (page is WaitingPage && consentAsked.WaitOne(0))
                {
                    back = DateTime.Now;
                    wizard.GetWizardButton(WizardButtons.Back).PerformClick();
                }
                else if (consentDropped.WaitOne(0) || DateTime.Now - back > TimeSpan.FromSeconds(10))
                {
                    result = page.GetType().Name + ", consent request " + (consentDropped.WaitOne(0) ? "dropped" : "still open");
                    wizard.Close();
                }
            });
            Program.DisposeLogEngine();
            return result;
        }

        /// <summary>
        /// Answers the network check at once; holds a consent screen request open until the client
        /// drops it.
        /// </summary>
        private static void HoldConsent(TcpClient client, ManualResetEvent consentAsked, ManualResetEvent consentDropped)
        {
            using (client)
            {
                var stream = client.GetStream();
                var buffer = new byte[8192];
                // Any request other than the consent screen gets an empty 200 response and is
                // closed at once.
                if (!Encoding.ASCII.GetString(buffer, 0, stream.Read(buffer, 0, buffer.Length)).Contains("/o/oauth2/auth"))
                {
                    var answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
                    stream.Write(answer, 0, answer.Length);
                    return;
                }
                consentAsked.Set();
                try
                {
                    // Reading until the client closes (0 bytes) or resets (IOException); both
                    // count as the request being dropped.
                    while (stream.Read(buffer, 0, buffer.Length) > 0)
                    {
                    }
                }
                catch (IOException)
                {
                }
                consentDropped.Set();
            }
        }

        /// <summary>
        /// Cloud, Google Drive, the refresh token typed in, Next, every capability with the target
        /// folder "cloud", Next; returns the progress page's final status.
        /// </summary>
        public static string RunDriveFlow(string serverUrl)
        {
            return RunCloudFlow(serverUrl, "btGoogleDrive", "1//alice-refresh");
        }

        private static string RunCloudFlow(string serverUrl, string cloudButton, string refreshToken)
        {
            CloudEndpoints.ServerUrl = serverUrl;
            return WizardHost.RunToStatus((wizard, page, open) =>
            {
                // While a second form is open, ticks do nothing.
                if (open.Length > 1)
                    return;
                if (page is SelectAcquisitionTypePage)
                    UiTestEnvironment.Find<Button>(page, "btCloud").PerformClick();
                else if (page is SelectCloudTypePage)
                    UiTestEnvironment.Find<Button>(page, cloudButton).PerformClick();
                else if (page is CloudAuthenticationOptionsPage)
                {
                    // The switch is on only when a token is given. Otherwise the text box is
                    // emptied.
                    UiTestEnvironment.Find<RadToggleSwitch>(page, "tsUseRefreshToken").Value = refreshToken != null;
                    UiTestEnvironment.Find<Control>(page, "txRefreshToken").Text = refreshToken ?? "";
                    wizard.GetWizardButton(WizardButtons.Next).PerformClick();
                }
                else if (page is CloudCapabilitiesOptionsPage)
                {
                    // An absolute path under the current directory, which the tests read back as
                    // folder\cloud.
                    UiTestEnvironment.Find<Control>(page, "tbTargetFolder").Text = Path.Combine(Environment.CurrentDirectory, "cloud");
                    wizard.GetWizardButton(WizardButtons.Next).PerformClick();
                }
            });
        }
    }
}
