using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using BradaLin.Gui;
using BradaLin.Utils;
using ElsaTia;
using EvidenceCenter.Acquisition.CloudImager;
using EvidenceCenter.Acquisition.CloudImager.CloudPluginInterface;
using EvidenceCenter.Acquisition.CloudImager.GoogleCloudPlugin;
using EvidenceCenter.Acquisition.CloudImager.ICloudPlugin;
using EvidenceCenter.Base;
using EvidenceCenter.Forms;
using EvidenceCenter.Forms.Downloader;
using EvidenceCenter.Tests.Ui;
using Xunit;

namespace EvidenceCenter.Tests.CloudMain
{
    /// <summary>
    /// Runs the main program's cloud task against the stand-in cloud server (started on a free
    /// 127.0.0.1 port over the Cloud tests' data folder). The server address and the two-factor
    /// prompt are process-wide, so these tests join the collection of the Cloud tests (xunit names
    /// a class's own collection so) and never run beside them.
    /// </summary>
    [Collection("Test collection for EvidenceCenter.Tests.Cloud.CloudDownloaderTests")]
    public sealed class CloudDownloadTaskTests : IDisposable
    {
        /// <summary>
        /// Shares the Cloud tests' data folder, found from this source file's folder.
        /// </summary>
        internal static readonly string DataFolder = Path.Combine(SourceFolder(), "..", "Cloud", "Data");
        /// <summary>
        /// A fresh server per test, since xunit builds an instance per test.
        /// </summary>
        private readonly CloudServer.CloudServer server = new CloudServer.CloudServer(DataFolder);
        private readonly string target = Path.Combine(Path.GetTempPath(), "cloud-main-" + Guid.NewGuid().ToString("N"));
        private readonly string serverUrl;
        /// <summary>
        /// Read at construction and put back in Dispose, so a value set by the Cloud fixture
        /// survives these tests.
        /// </summary>
        private readonly string previousServerUrl = CloudEndpoints.ServerUrl;

        public CloudDownloadTaskTests()
        {
            UiTestEnvironment.EnsureAppDataRoot();
            serverUrl = server.Start();
        }

        public void Dispose()
        {
            CloudEndpoints.ServerUrl = previousServerUrl;
            server.Dispose();
            if (Directory.Exists(target))
                Directory.Delete(target, true);
        }

        private static string SourceFolder([CallerFilePath] string path = null) => Path.GetDirectoryName(path);

        internal static string Drive(string name) => Path.Combine(DataFolder, "google", "alice", "drive", name);

        internal static DownloaderSettings DriveSettings(string refreshToken, List<string> capabilities)
        {
            var settings = new DownloaderSettings { CloudName = GoogleDrivePlugin.Name, AuthenticationMethodKey = "Google Drive refresh token" };
            var protocol = new GoogleDrivePlugin().Protocols.Single();
            settings.SetProtocolSettings(ProtocolFactory.GetProtocolKey(protocol), new ProtocolSettings
            {
                AuthenticationMethodKey = "Google Drive refresh token",
                AuthenticationSettings = new RefreshTokenAuthenticationSettings { RefreshToken = refreshToken },
                SelectedCapabilities = capabilities
            });
            return settings;
        }

        private CloudDownloadTask Run(DownloaderSettings settings, Action<CloudDownloadTask, TaskInformation> onProgress = null)
        {
            // Set on every run, because other tests in the collection change this static value.
            CloudEndpoints.ServerUrl = serverUrl;
            var presenter = new Presenter();
            var task = new CloudDownloadTask(presenter, settings, target);
            // Assigned after the task exists, so the callback can hand the task to onProgress, for
            // example to cancel it.
            presenter.Progress = info => onProgress?.Invoke(task, info);
            // Schedule comes before Run, as in the task pool.
            task.Schedule();
            // Like the task pool, on a worker thread of its own.
            var worker = new Thread(task.Run);
            worker.Start();
            // Join makes TaskStatus and the manifest final before they are read.
            worker.Join();
            return task;
        }

        private WelrafenImage Manifest() => Manifest(target);

        internal static WelrafenImage Manifest(string target)
        {
            // The manifest is always Cloud.belkaml in the target folder.
            using (var stream = File.OpenRead(Path.Combine(target, "Cloud.belkaml")))
            {
                var image = (WelrafenImage)new XmlSerializer(typeof(WelrafenImage)).Deserialize(stream);
                // File paths in the manifest are relative to the target and are made absolute
                // here.
                image.ConvertAllRelativePathsIntoAbsolute(target);
                return image;
            }
        }

        [Fact]
        public void ConsentScreenSignInGivesTheRefreshTokenTheDownloadRunsWith()
        {
            CloudEndpoints.ServerUrl = serverUrl;
            var protocol = new GoogleDrivePlugin().Protocols.Single();
            // The key must match the protocol's consent screen method.
            var control = (IAuthenticationControl)protocol.AuthenticationControl("Google Drive consent screen");
            // The wizard signs in on a worker thread while the waiting page is shown.
            var authenticated = false;
            var worker = new Thread(() => authenticated = control.Authenticate());
            worker.Start();
            worker.Join();
            var protocolSettings = new ProtocolSettings();
            // The refresh token reaches the settings only through UpdateSettings, after
            // Authenticate.
            control.UpdateSettings(protocolSettings);

            Assert.True(authenticated);
            Assert.Equal("1//alice-refresh", ((RefreshTokenAuthenticationSettings)protocolSettings.AuthenticationSettings).RefreshToken);
            var settings = new DownloaderSettings { CloudName = GoogleDrivePlugin.Name };
            settings.SetProtocolSettings(ProtocolFactory.GetProtocolKey(protocol), protocolSettings);
            // With only the settings the control filled, the run succeeds and saves all three
            // files.
            Assert.Equal(EvidenceCenter.Base.TaskStatus.Succesful, Run(settings).TaskStatus);
            Assert.Equal(3, Manifest().Files.Count);
        }

        internal static DownloaderSettings ICloudSettings(string password)
        {
            var settings = new DownloaderSettings { CloudName = ICloudPlugin.Name, AuthenticationMethodKey = "Login/Password" };
            settings.SetProtocolSettings(ProtocolFactory.GetProtocolKey(new ICloudPlugin().Protocols.Single()), new ProtocolSettings
            {
                AuthenticationMethodKey = "Login/Password",
                AuthenticationSettings = new LoginPasswordAuthenticationSettings { Login = "jane@example.com", Password = password }
            });
            return settings;
        }

        /// <summary>
        /// Runs the iCloud task while the code prompts are answered (null: Cancel); returns its status
        /// and how many answers were left.
        /// </summary>
        private string RunICloud(string password, params string[] prompts)
        {
            var answers = new Queue<string>(prompts);
            // A background thread, so a dialog loop still waiting cannot keep the test process
            // alive.
            new Thread(() => AnswerDialogs(answers)) { IsBackground = true }.Start();
            // With no main window the dialog opens on the sign-in's own pool thread, which has no
            // message loop to run the sign-in's continuations a WinForms context would post there.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            try
            {
                // Status plus the answers left, for example "Failed unanswered 1".
                return Run(ICloudSettings(password)).TaskStatus + " unanswered " + answers.Count;
            }
            finally
            {
                // AutoInstall is static, so it is restored for the other tests.
                WindowsFormsSynchronizationContext.AutoInstall = true;
            }
        }

        [Fact]
        public void ICloudWithWrongPasswordFailsWithoutPromptOrBackups()
        {
            // A wrong password fails before any prompt, so the one answer stays queued.
            Assert.Equal(EvidenceCenter.Base.TaskStatus.Failed + " unanswered 1", RunICloud("wrong horse", "1"));
            // The manifest is still written, with no backups.
            Assert.Empty(Manifest().Backups);
        }

        [Fact]
        public void ICloudCodePromptCancelledFailsWithoutBackups()
        {
            // "1" answers the first prompt and null cancels the second, so none is left.
            Assert.Equal(EvidenceCenter.Base.TaskStatus.Failed + " unanswered 0", RunICloud("correct horse", "1", null));
            Assert.Empty(Manifest().Backups);
        }

        /// <summary>
        /// Answers each TextBoxDialog the task opens with the next answer (null: Cancel).
        /// </summary>
        internal static void AnswerDialogs(Queue<string> answers)
        {
            // Gives up after 60 seconds so a prompt that never opens cannot hang the test; the
            // leftover answers then show it.
            var deadline = DateTime.Now.AddSeconds(60);
            while (answers.Count > 0 && DateTime.Now < deadline)
            {
                // A created handle is needed for BeginInvoke, and the request text must name the
                // account so other dialogs are left alone.
                var dialog = Application.OpenForms.OfType<TextBoxDialog>().FirstOrDefault(form => form.IsHandleCreated && form.Visible
                    && UiTestEnvironment.Find<Control>(form, "lbRequest").Text.Contains("jane@example.com"));
                if (dialog == null)
                {
                    Thread.Sleep(50);
                    continue;
                }
                var answer = answers.Peek();
                // Not Invoke: closing the dialog lets the sign-in go on on the dialog's thread.
                dialog.BeginInvoke((MethodInvoker)(() =>
                {
                    dialog.EnteredText = answer;
                    dialog.DialogResult = answer == null ? DialogResult.Cancel : DialogResult.OK;
                }));
                // Dequeued only after the answer is posted, so the count the caller reads is the
                // number of unanswered prompts.
                answers.Dequeue();
                // Waits for this dialog to close so it is not answered twice.
                while (dialog.Visible && !dialog.IsDisposed)
                    Thread.Sleep(20);
            }
        }

        [Fact]
        public void RefusedRefreshTokenFailsTheTaskWithAnEmptyManifest()
        {
            // Null capabilities select everything. With the refused token the task fails, yet the
            // manifest is still written, empty.
            var task = Run(DriveSettings("1//stolen", null));

            Assert.Equal(EvidenceCenter.Base.TaskStatus.Failed, task.TaskStatus);
            Assert.Empty(Manifest().Files);
        }

        [Fact]
        public void CancelDuringDownloadStopsTheProtocolsAndEndsCanceled()
        {
            // Cancelled at the first progress the download reports.
            var task = Run(DriveSettings("1//alice-refresh", null), (t, info) =>
            {
                // Only progress strictly between 0 and 100 triggers cancel; later reports may call
                // RequestCancel again.
                if (info.PercentsCompleted > 0 && info.PercentsCompleted < 100)
                    t.RequestCancel();
            });

            Assert.Equal(EvidenceCenter.Base.TaskStatus.Canceled, task.TaskStatus);
            // Fewer than the three files arrive.
            Assert.True(Manifest().Files.Count < 3);
        }

        [Fact]
        public void CapabilitiesNarrowWhatIsDownloaded()
        {
            // With only "metainfo", no files are saved, but comment notes still are.
            var task = Run(DriveSettings("1//alice-refresh", new List<string> { "metainfo" }));

            Assert.Equal(EvidenceCenter.Base.TaskStatus.Succesful, task.TaskStatus);
            var image = Manifest();
            Assert.Empty(image.Files);
            Assert.Contains(image.Notes, n => n.Body == "Which room exactly?");
            // Apart from logs, only the manifest is written to the target.
            Assert.Equal(new[] { "Cloud.belkaml" }, Directory.GetFiles(target).Select(Path.GetFileName).Where(n => !n.EndsWith(".log")));
        }

        /// <summary>
        /// Forwards progress reports to the test; the other calls are ignored.
        /// </summary>
        private sealed class Presenter : ITaskProgressPresenter
        {
            public Action<TaskInformation> Progress { get; set; }

            public void AddTask(ITask task)
            {
            }

            public void UpdateProgress(TaskInformation taskInformation)
            {
                Progress?.Invoke(taskInformation);
            }

            public void UpdateCustomData(object data)
            {
            }
        }
    }
}
