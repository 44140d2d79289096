using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using EvidenceCenter.Base;

namespace EvidenceCenter.Acquisition.MobileImager.AppleAcquisition.UsbmuxCommunication
{
	/// <summary>
	/// usbmuxd, the service that multiplexes connections to Apple devices on USB, reached through
	/// libimobiledevice's command-line tools (idevice_id, ideviceinfo, idevicepair, idevicebackup2)
	/// found on PATH.
	/// </summary>
	public static class Usbmux
	{
		/// <summary>
		/// True when usbmuxd answers a device list request.
		/// </summary>
		public static bool IsAvailable()
		{
			string output;
			return Run("idevice_id", "-l", out output) == 0;
		}

		/// <summary>
		/// Runs a libimobiledevice tool and returns its exit code, -1 when the tool is not installed.
		/// Standard output and error are collected into output; each output line is also handed to
		/// lineReceived. While the tool runs, cancellable is asked every half second, and the tool is
		/// killed when it throws.
		/// </summary>
		internal static int Run(string tool, string arguments, out string output, Action<string> lineReceived = null, ICancelable cancellable = null)
		{
			var text = new StringBuilder();
			DataReceivedEventHandler collect = (sender, e) =>
			{
				if (e.Data == null)
				{
					return;
				}
				lock (text)
				{
					text.AppendLine(e.Data);
				}
				if (lineReceived != null)
				{
					lineReceived(e.Data);
				}
			};

			using (var process = new Process())
			{
				process.StartInfo = new ProcessStartInfo(tool, arguments)
				{
					UseShellExecute = false,
					CreateNoWindow = true,
					RedirectStandardOutput = true,
					RedirectStandardError = true
				};
				process.OutputDataReceived += collect;
				process.ErrorDataReceived += collect;
				try
				{
					process.Start();
				}
				catch (Win32Exception e)
				{
					output = string.Format("{0}: {1}", tool, e.Message);
					return -1;
				}
				process.BeginOutputReadLine();
				process.BeginErrorReadLine();

				try
				{
					while (!process.WaitForExit(500))
					{
						if (cancellable != null)
						{
							cancellable.ProcessCancel();
						}
					}
				}
				catch
				{
					process.Kill();
					throw;
				}
				// Waits for the redirected output to be read to its end.
				process.WaitForExit();

				lock (text)
				{
					output = text.ToString();
				}
				return process.ExitCode;
			}
		}
	}
}
