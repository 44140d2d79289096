using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using AndroidPhone;
using EvidenceCenter.Acquisition.MobileImager;
using EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition;
using EvidenceCenter.Base;

namespace EvidenceCenter.Tests.Mobile
{
    /// <summary>
    /// A stand-in phone on a free port, which the WinUsbNet stand-in is pointed at, and the task host
    /// the Android code reports to.
    /// </summary>
    internal sealed class PhoneOnUsb : IDisposable
    {
        public readonly StandInPhone Phone;
        public readonly TestTaskHost Host = new TestTaskHost();
        private readonly StringWriter phoneLog = new StringWriter();

        public PhoneOnUsb(Action<PhoneOptions> configure)
        {
            // Short delays keep the tests quick. configure runs afterwards, so a test can override
            // any of these.
            var options = new PhoneOptions { Port = FreePort(), AuthDelay = 100, BackupDelay = 100 };
            configure(options);
            // The phone may write its log from several threads.
            Phone = new StandInPhone(options, TextWriter.Synchronized(phoneLog));
            // This is set before Plug so the program's USB layer looks on this port. The variable
            // is process-wide, so the tests using it share the "StandInPhone" collection and never
            // run in parallel.
            Environment.SetEnvironmentVariable(WinUsbNet.UsbUnit.PortsVariable, options.Port.ToString());
            Phone.Plug();
        }

        /// <summary>The phone as the program finds it on USB.</summary>
        public AndroidDevice FindDevice()
        {
            // Single fails the test unless exactly one device is found.
            return AndroidDevice.GetAvailableAndroidDevices(Host).Single();
        }

        public string PhoneLog => phoneLog.ToString();

        public void Dispose()
        {
            // The phone is disposed before the variable is cleared.
            Phone.Dispose();
            Environment.SetEnvironmentVariable(WinUsbNet.UsbUnit.PortsVariable, null);
        }

        private static int FreePort()
        {
            while (true)
            {
                var listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                var port = ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();
                // Ports 5554 to 5585 are never returned. Any other free port is.
                if (port < 5554 || port > 5585)
                    return port;
            }
        }
    }

    internal sealed class TestTaskHost : ITaskHost
    {
        public ICancelable Cancellable { get; } = new NeverCancel();
        public ITaskLogger TaskLogger { get; } = new DebugConsoleLogger(false);
        public void OnProgress(string message, int percents) { }
        public void OnCustomDataReady(string key, object data) { }

        private sealed class NeverCancel : ICancelable
        {
            public ManualResetEvent RequestCancel() => new ManualResetEvent(true);
            public void ProcessCancel() { }
        }
    }
}
