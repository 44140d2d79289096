using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using EvidenceCenter.Acquisition.MobileImager;
using EvidenceCenter.Base;

namespace EvidenceCenter.Tests.Apple
{
    /// <summary>
    /// The stand-in iPhone of stubs/iPhone (a copy of its sample phone in a temporary folder) with
    /// the stand-in libimobiledevice commands first on PATH; usbmuxd counts as running while the
    /// phone folder is named.
    /// </summary>
    internal sealed class StandInIPhone : IDisposable
    {
        public const string Udid = "7d3a1c5e9b2f48a6c0e1d4b7a9f3c2e5d8b1a4f6";
        private const string PhonesVariable = "IPHONE_STANDIN_DIR";

        public readonly string Folder = Path.Combine(Path.GetTempPath(), "iphone-" + Guid.NewGuid().ToString("N"));
        public readonly string Destination;
        public readonly AppleTaskHost Host = new AppleTaskHost();
        /// <summary>
        /// Captured once, so that Dispose can put PATH back as it was.
        /// </summary>
        private readonly string path = Environment.GetEnvironmentVariable("PATH");

        public StandInIPhone(params string[] states)
        {
            var stubs = FindStubs();
            Copy(Path.Combine(stubs, "phone"), Path.Combine(Folder, "phones"));
            foreach (var state in states)
                File.WriteAllText(Path.Combine(Folder, "phones", Udid, state), "");
            Destination = Directory.CreateDirectory(Path.Combine(Folder, "out")).FullName;
            // The stubs go first on PATH, so their commands are found before any installed
            // libimobiledevice tools.
            Environment.SetEnvironmentVariable("PATH", stubs + Path.PathSeparator + path);
            UsbmuxdRunning = true;
        }

        public bool UsbmuxdRunning
        {
            // Setting the variable to null removes it.
            set { Environment.SetEnvironmentVariable(PhonesVariable, value ? Path.Combine(Folder, "phones") : null); }
        }

        /// <summary>Acts on the phone: "locked" or "untrusted" ends when the user unlocks or trusts.</summary>
        public void Clear(string state) => File.Delete(Path.Combine(Folder, "phones", Udid, state));

        public void Dispose()
        {
            // The process-wide variables are reset before the folder goes, so no later test sees
            // this phone.
            UsbmuxdRunning = false;
            Environment.SetEnvironmentVariable("PATH", path);
            Directory.Delete(Folder, true);
        }

        private static string FindStubs()
        {
            // Walks up from the test binaries until it finds a stubs/iPhone folder with
            // idevice_id, and throws if no ancestor has one.
            for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                var stubs = Path.Combine(dir.FullName, "stubs", "iPhone");
                if (File.Exists(Path.Combine(stubs, "idevice_id")))
                    return stubs;
            }
            throw new DirectoryNotFoundException("stubs/iPhone");
        }

        private static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            // Files named "paired" are left out at every depth.
            foreach (var file in Directory.GetFiles(from))
                if (Path.GetFileName(file) != "paired")
                    File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            foreach (var dir in Directory.GetDirectories(from))
                Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
        }
    }

    /// <summary>Records the backup statuses reported to the task.</summary>
    internal sealed class AppleTaskHost : ITaskHost
    {
        public readonly List<DeviceBackupStatusValue> Statuses = new List<DeviceBackupStatusValue>();
        public ICancelable Cancellable { get; } = new NeverCancel();
        public ITaskLogger TaskLogger { get; } = new DebugConsoleLogger(false);
        public void OnProgress(string message, int percents) { }

        public void OnCustomDataReady(string key, object data)
        {
            // Reports come from the backup thread while the test thread reads them, so every
            // access takes the lock.
            lock (Statuses)
                Statuses.Add((DeviceBackupStatusValue)data.GetType().GetField("CurrentStatus").GetValue(data));
        }

        public bool Reported(DeviceBackupStatusValue status)
        {
            lock (Statuses)
                return Statuses.Contains(status);
        }

        private sealed class NeverCancel : ICancelable
        {
            public ManualResetEvent RequestCancel() => new ManualResetEvent(true);
            public void ProcessCancel() { }
        }
    }
}
