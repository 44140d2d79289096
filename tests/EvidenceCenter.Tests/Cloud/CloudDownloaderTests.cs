using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using BradaLin.Google.Drive;
using BradaLin.Google.Mail;
using BradaLin.Google.Plus;
using BradaLin.ICloud;
using BradaLin.ICloud.MobileBackup;
using BradaLin.Utils;
using ElsaTia;
using System.Xml.Serialization;
using Xunit;

namespace EvidenceCenter.Tests.Cloud
{
    /// <summary>
    /// Starts the stand-in cloud server on a free 127.0.0.1 port over Cloud/Data and points the
    /// downloaders at it.
    /// </summary>
    public sealed class CloudServerFixture : IDisposable
    {
        private readonly CloudServer.CloudServer server;

        public CloudServerFixture()
        {
            DataFolder = Path.Combine(SourceFolder(), "Data");
            server = new CloudServer.CloudServer(DataFolder);
            CloudEndpoints.ServerUrl = server.Start();
        }

        public string DataFolder { get; }

        private static string SourceFolder([CallerFilePath] string path = null) => Path.GetDirectoryName(path);

        public void Dispose()
        {
            CloudEndpoints.ServerUrl = null;
            server.Dispose();
        }
    }

    public sealed class CloudDownloaderTests : IClassFixture<CloudServerFixture>, IDisposable
    {
        private readonly string google;
        private readonly string jane;
        private readonly string target = Path.Combine(Path.GetTempPath(), "cloud-test-" + Guid.NewGuid().ToString("N"));

        public CloudDownloaderTests(CloudServerFixture fixture)
        {
            google = Path.Combine(fixture.DataFolder, "google", "alice");
            jane = Path.Combine(fixture.DataFolder, "icloud", "jane@example.com");
        }

        public void Dispose()
        {
            if (Directory.Exists(target))
                Directory.Delete(target, true);
        }

        [Fact]
        public void GmailDownloadGivesEveryMessageOfTheServer()
        {
            var image = new GoogleMailDownloader(CancellationToken.None)
                .Download(new MailDownloaderSettings { RefreshToken = "1//alice-refresh", TargetDirectory = target }).Result;

            var ids = Directory.GetFiles(Path.Combine(google, "gmail")).Select(Path.GetFileNameWithoutExtension).OrderBy(id => id);
            Assert.Equal(ids, image.MailMessages.Select(m => m.Id).OrderBy(id => id));
            var reply = image.MailMessages.Single(m => m.Id == "18c0a2");
            Assert.Equal("Re: Lunch tomorrow", reply.Subject);
            Assert.Equal("18c0a1", reply.ThreadId);
            Assert.Equal(new[] { "SENT" }, reply.LabelIds);
            Assert.Equal("Noon is fine \u2013 see you there.", reply.Body);
            Assert.Equal(new DateTime(2026, 1, 6, 9, 15, 0, DateTimeKind.Utc), reply.UtcDateTime);
            Assert.Equal("Shall we meet at noon?\n", image.MailMessages.Single(m => m.Id == "18c0a1").Body);
        }

        [Fact]
        public void GmailWithRefusedRefreshTokenEndsInErrorWithoutImage()
        {
            var downloader = new GoogleMailDownloader(CancellationToken.None);

            var image = downloader.Download(new MailDownloaderSettings { RefreshToken = "1//stolen", TargetDirectory = target }).Result;

            Assert.Null(image);
            Assert.Equal(Status.Error, downloader.Status);
        }

        [Fact]
        public void ConsentScreenSignInGivesTheAccountsRefreshToken()
        {
            var refreshToken = GoogleDriveDownloader.AuthenticateManually(CancellationToken.None, DownloaderGlobalLog.Log).Result;

            Assert.Equal("1//alice-refresh", refreshToken);
        }

        [Fact]
        public void ManifestKeepsBackupMetadataAndMailHeaders()
        {
            var image = new WelrafenImage();
            image.Backups.Add(new Backup { Path = "phone.ab", Type = BackupType.ADB, Metadata = new Dictionary<string, string> { { "Model", "Pixel" } } });
            var mail = new MailMessage { Id = "m1", Subject = "Hi" };
            mail.Headers["Received"] = new List<string> { "from a", "from b" };
            image.MailMessages.Add(mail);

            var serializer = new XmlSerializer(typeof(WelrafenImage));
            var text = new StringWriter();
            serializer.Serialize(text, image);
            var loaded = (WelrafenImage)serializer.Deserialize(new StringReader(text.ToString()));

            Assert.Equal("Pixel", loaded.Backups.Single().Metadata["Model"]);
            Assert.Equal(new[] { "from a", "from b" }, loaded.MailMessages.Single().Headers["Received"]);
        }

        [Fact]
        public void PlusDownloadGivesTheUserAndThePeopleOfTheCircles()
        {
            var image = new GooglePlusDownloader(CancellationToken.None)
                .Download(new PlusDownloaderSettings { RefreshToken = "1//alice-refresh" }).Result;

            Assert.Equal(new[] { "Alice Example", "Bob Builder", "Carol Singer" }, image.Contacts.Select(c => c.Uin));
            Assert.Equal(new bool?[] { true, false, false }, image.Contacts.Select(c => c.IsOwner));
            var bob = image.Contacts[1];
            Assert.Equal("Builder", bob.LastName);
            Assert.Equal("Age: 18-20", bob.About);
            Assert.Equal("Blog: https://bob.example.com", bob.HomePage);
        }

        [Fact]
        public void DriveDownloadSavesTheServersFilesWithCommentsAsNotes()
        {
            var downloader = new GoogleDriveDownloader(CancellationToken.None);
            var image = downloader.Download(new DriveDownloaderSettings { RefreshToken = "1//alice-refresh", TargetDirectory = target }).Result;

            Assert.Equal(Status.Done, downloader.Status);
            var saved = image.Files.ToDictionary(f => Path.GetFileName(f.FilePath), f => f);
            Assert.Equal(new[] { "Budget.xlsx", "notes.txt", "report.csv" }, saved.Keys.OrderBy(n => n, StringComparer.Ordinal));
            foreach (var name in new[] { "notes.txt", "report.csv", "Budget" })
                Assert.Equal(File.ReadAllBytes(Path.Combine(google, "drive", name)),
                    File.ReadAllBytes(saved[name == "Budget" ? "Budget.xlsx" : name].FilePath));

            var comment = image.Notes.Single(n => n.Body == "Which room exactly?");
            Assert.Equal(saved["notes.txt"].Id, comment.CloudFileId);
            Assert.Equal("Bob Builder comment notes.txt", comment.Title);
            Assert.Equal(new DateTime(2026, 1, 2, 10, 5, 0, DateTimeKind.Utc), comment.ModificationDateUtc.ToUniversalTime());
            Assert.Equal(saved["notes.txt"].Id, image.Notes.Single(n => n.Body == "Room 4, second floor.").CloudFileId);
            Assert.Equal(new[] { "alice@example.com", "bob@example.com" }, image.Contacts.Select(c => c.Email).OrderBy(e => e));
            Assert.True(image.Contacts.Single(c => c.Email == "alice@example.com").IsOwner);
        }

        [Fact]
        public void ICloudBackupListAfterTwoFactorCodeGivesEverySnapshotOfTheServer()
        {
            var answers = new Queue<string>(new[] { "1", "424242", "1", "424242" });
            Action<string, Action<string>, Action> handler = (appleId, entered, cancel) => entered(answers.Dequeue());
            GetVerificationCodeHelper.NeedEnterVerificationCode += handler;
            try
            {
                var settings = new BackupInfoDownloaderSettings { AppleId = "jane@example.com", Password = "correct horse" };
                // A second sign-in in the same session asks for a fresh code in place of the one used before.
                Assert.NotNull(new MobileBackupDownloader(CancellationToken.None).DownloadBackupInfo(settings).Result);
                var snapshots = new MobileBackupDownloader(CancellationToken.None).DownloadBackupInfo(settings).Result;

                Assert.Empty(answers);
                var expected = Directory.GetDirectories(Path.Combine(jane, "backups"))
                    .SelectMany(device => Directory.GetDirectories(device).Select(snapshot => new
                    {
                        Udid = Path.GetFileName(device),
                        SnapshotId = int.Parse(Path.GetFileName(snapshot)),
                        Size = Directory.GetFiles(snapshot, "*", SearchOption.AllDirectories).Sum(f => new FileInfo(f).Length)
                    }))
                    .OrderBy(s => s.Udid).ThenBy(s => s.SnapshotId);
                Assert.Equal(expected, snapshots.Select(s => new { s.Udid, s.SnapshotId, s.Size }).OrderBy(s => s.Udid).ThenBy(s => s.SnapshotId));
                Assert.Equal("iPhone12,1", snapshots.First(s => s.Udid.StartsWith("00008030")).ProductType);
            }
            finally
            {
                GetVerificationCodeHelper.NeedEnterVerificationCode -= handler;
            }
        }

        [Fact]
        public void ICloudWithWrongTwoFactorCodeEndsInErrorWithoutList()
        {
            Action<string, Action<string>, Action> handler = (appleId, entered, cancel) => entered("000000");
            GetVerificationCodeHelper.NeedEnterVerificationCode += handler;
            try
            {
                var downloader = new MobileBackupDownloader(CancellationToken.None);
                var snapshots = downloader.DownloadBackupInfo(new BackupInfoDownloaderSettings { AppleId = "jane@example.com", Password = "correct horse" }).Result;

                Assert.Null(snapshots);
                Assert.Equal(Status.Error, downloader.Status);
            }
            finally
            {
                GetVerificationCodeHelper.NeedEnterVerificationCode -= handler;
            }
        }
    }
}
