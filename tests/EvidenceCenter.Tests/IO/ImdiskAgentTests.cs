using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Fennetor.IO.Server;
using Xunit;

namespace EvidenceCenter.Tests.IO
{
    /// <summary>ImdiskAgent.exe serves a disk image to the (stand-in) ImDisk driver.</summary>
    public class ImdiskAgentTests
    {
        [Fact]
        public void PingMountReadUnmountStop()
        {
            string root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "agent-" + Guid.NewGuid().ToString("N"))).FullName;
            string image = Path.Combine(root, "disk.img");
            var bytes = new byte[256 * 1024];
            new Random(7).NextBytes(bytes);
            File.WriteAllBytes(image, bytes);

            // Port 0 lets the OS choose a free loopback port. The listener is stopped right away
            // so the agent can bind that port itself.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            var start = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ImdiskAgent.exe"),
                string.Format("{0} \"{1}\" \"{2}\"", port, Path.Combine(root, "data"), Path.Combine(root, "db")))
            { UseShellExecute = false };
            // The mounted volume is expected under root\mnt, as the letter + ".img" path checked
            // after the mount shows.
            start.EnvironmentVariables["EC_IMDISK_ROOT"] = Path.Combine(root, "mnt");
            using (var agent = Process.Start(start))
            using (var client = new TcpClient())
            {
                try
                {
                    // The agent needs time before it listens. This tries up to 50 times, 200 ms
                    // apart, so about 10 s, and a refused connect raises SocketException.
                    for (int tries = 0; !client.Connected && tries < 50; tries++)
                    {
                        try { client.Connect(IPAddress.Loopback, port); } catch (SocketException) { Thread.Sleep(200); }
                    }
                    var stream = client.GetStream();

                    Assert.True(ImdiskAgentUtils.WritePingCmd(stream, 0xFACE));
                    Assert.True(ImdiskAgentUtils.ReadPingResponse(stream, out int echo));
                    Assert.Equal(0xFACE, echo);

                    // 4096 and 65536 match the Skip and Take below: the volume must equal image
                    // bytes 4096 to 69631.
                    Assert.True(ImdiskAgentUtils.WriteMountCmd(stream, image, 4096, 512, 65536));
                    Assert.True(ImdiskAgentUtils.ReadMountResponse(stream, out int mountResult, out string letter));
                    Assert.Equal(ImdiskAgentUtils.MountOK, mountResult);
                    string volume = Path.Combine(root, "mnt", letter + ".img");
                    Assert.Equal(bytes.Skip(4096).Take(65536), File.ReadAllBytes(volume));

                    // Unmounting goes through the stop-listener command with the drive letter and
                    // a colon. It reports MountOK, and the volume file must then be gone.
                    Assert.True(ImdiskAgentUtils.WriteStopListenerCmd(stream, letter + ":"));
                    Assert.True(ImdiskAgentUtils.ReadStopListenerResponse(stream, out int unmountResult));
                    Assert.Equal(ImdiskAgentUtils.MountOK, unmountResult);
                    Assert.False(File.Exists(volume));

                    Assert.True(ImdiskAgentUtils.WriteStopImdiskAgentCmd(stream));
                    Assert.True(ImdiskAgentUtils.ReadStopImdiskAgentResponse(stream, out int stopResult));
                    Assert.Equal(ImdiskAgentUtils.MountOK, stopResult);
                    Assert.True(agent.WaitForExit(10000));
                }
                finally
                {
                    // Kill the agent if it did not exit, so the temp root it was working in can be
                    // deleted.
                    if (!agent.HasExited) agent.Kill();
                    Directory.Delete(root, true);
                }
            }
        }
    }
}
