using System;
using System.IO;
using EvidenceCenter.Base;
using Xunit;

namespace EvidenceCenter.Tests.Base
{
	/// <summary>The task log file: queued lines are appended on Flush; bad input never throws.</summary>
	public class TaskLoggerTests
	{
		[Fact]
		public void AppendsFormattedLinesAndDropsWhatCannotBeFormatted()
		{
			// The folder does not exist yet, so the logger has to create it.
			string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "task.log");
			try
			{
				var logger = new TaskLogger(path, "Product 1.0");
				logger.LogMessage("copied {0} files", 3);
				// An empty message still writes a line, ending in ": ".
				logger.LogMessage(string.Empty);
				// "{1}" with one argument cannot be formatted, so the line is dropped and the
				// error lands on the third line.
				logger.LogMessage("broken {1}", 3);
				logger.LogError("failed on {0}", new InvalidOperationException("boom"), "disk1");
				logger.Flush();

				string[] lines = File.ReadAllLines(path);
				Assert.EndsWith(": copied 3 files", lines[0]);
				Assert.EndsWith(": ", lines[1]);
				Assert.Contains("Error occurred failed on disk1 System.InvalidOperationException: boom", lines[2]);
			}
			finally
			{
				Directory.Delete(Path.GetDirectoryName(path), true);
			}
		}
	}
}
