using System;
using System.Collections.Concurrent;
using System.Text;
using System.Threading;
using EvidenceCenter.Base.Helpers;
using EvidenceCenter.Base.Properties;
using System.Linq;
using System.Globalization;

namespace EvidenceCenter.Base
{
	/// <summary>
	/// Represents task logger.
	/// </summary>

	public sealed class TaskLogger : ITaskLogger, Fennetor.Core.Logging.IBasicLogger
	{
		#region ctor
		/// <summary>
		/// This handle is static and is shared by every TaskLogger in the process.
		/// </summary>
		static EventWaitHandle traceEvent;
		/// <summary>
		/// Initializes task logger instance.
		/// </summary>
		/// <param name="logFile">Full log file name. Usually it has ".log" extension.</param>
		/// <param name="productFullNameWithBuild">Product full name with build[if passed, will be written to the log file before each task]</param>
		public TaskLogger(string logFile, string productFullNameWithBuild = "")
		{
			LogFile = logFile;
			CurrentObject = null;
			if (!String.IsNullOrEmpty(productFullNameWithBuild))
				this.productFullNameWithBuild = productFullNameWithBuild;

			// The timer is created disarmed and is armed only by WriteMessage, so an idle logger
			// never ticks.
			msgBufferFlushTimer = new Timer(OnTick, null, Timeout.Infinite, Timeout.Infinite);

			// This runs in the constructor, so a bad path fails at construction rather than on the
			// first flush.
			EnsureLogDirectoryExists();
		}

		private void EnsureLogDirectoryExists()
		{
			System.IO.FileInfo file = new System.IO.FileInfo( LogFile );
			System.IO.DirectoryInfo folder = file.Directory;
			if ( folder == null )
				return;
			Fennetor.IO.Directory.EnsureExistence(folder.FullName);
		}

		public static void InitTraceEvent()
		{
			string traceEventName = Helpers.CommandLineHelper.GetParameterValue("-trace-event");
			if (string.IsNullOrEmpty(traceEventName))
				return;

			// The first successful open is kept; later calls never replace it, even if the event
			// name changes.
			if (traceEvent != null)
				return;

			try
			{
				traceEvent = EventWaitHandle.OpenExisting(traceEventName);
			}
			catch
			{
				// A missing event or one that cannot be opened leaves tracing to depend on
				// "-trace" alone.
				traceEvent = null;
			}
		}

		#endregion

		/// <summary>
		/// Log to trace task if '-trace' in parameters line list or if trace Event is true, else do nothing
		/// </summary>
		/// <param name="message"></param> 
		/// <param name="arguments">for formatting message</param> 
		public void Trace( string message, params object[] arguments )
		{
			if( !IsTraceEnabled )
				return;
			LogMessage( message, arguments );
		}

		public string LogFile { get; private set; }
		public bool IsTraceEnabled
		{
			get
			{
				return IsTraceEnabledFlag;
			}
		}
				
		public IDumpableObject CurrentObject
		{
			get;
			set;
		}

		public static bool IsTraceEnabledFlag
		{
			get
			{
				// This is re-evaluated on every read, so signalling or resetting the named event
				// toggles tracing at runtime. WaitOne(0) polls without blocking.
				if (CommandLineHelper.HasParameter("-trace"))
					return true;
				try
				{
					return traceEvent != null && traceEvent.WaitOne(0);
				}
				catch
				{
					return false;
				}
			}
		}


		#region MessageWritten event

		/// <summary>
		/// Occurs when message is written to the log file.
		/// </summary>
		public event EventHandler<TaskLoggerEventArgs> MessageWritten;

		#endregion

		#region Implementation

		private readonly object lockTimer = new object();
		/// <summary>
		/// When the constructor gets an empty name, this default is kept rather than cleared, so a
		/// product line is always written in headers.
		/// </summary>
		private readonly string productFullNameWithBuild = "Fennetor Evidence Center";
		private readonly ConcurrentQueue<string> messageQueue = new ConcurrentQueue<string>();
		private readonly object logFileLock = new object();

		/// <summary>
		/// Prints task header.
		/// </summary>
		/// <param name="task">Task related to created log.</param>
		public void StartTask(ITask task)
		{
			if (task == null)
				throw new ArgumentNullException("task");
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat(Terms.Task0IsStartedAt1, task.TaskName, DateTime.Now);
			sb.AppendLine();
			try
			{
				// Reading TaskInformation may throw; the header is still written, just without
				// that information.
				string info = task.TaskInformation;
				if (!String.IsNullOrEmpty(info))
					sb.Append(info);
			} catch
			{}
			WriteHeader(sb.ToString());
		}

		/// <summary>
		/// Writes custom header to logger.
		/// </summary>
		/// <param name="header">Header to write.</param>
		public void WriteHeader(String header)
		{
			StringBuilder builder = new StringBuilder();
			if (!String.IsNullOrEmpty(productFullNameWithBuild))
			{
				builder.AppendLine(productFullNameWithBuild);

				IFeaturesManager featureManager = ApplicationEnvironment.FeaturesManager;
				if (featureManager != null
					&& !productFullNameWithBuild.StartsWith("Fennetor Acquisition Tool"))
				{
					builder.AppendFormat(EvidenceCenter.Base.Properties.Terms.LicensedTo0, featureManager.CustomerName);
					builder.AppendLine();
					builder.AppendFormat(EvidenceCenter.Base.Properties.Terms.LicenseExpiration0, featureManager.GetFeatureDateTimeValue("LicenseExpiration"));
					builder.AppendLine();
					builder.AppendFormat(EvidenceCenter.Base.Properties.Terms.SupportExpiration0, featureManager.GetFeatureDateTimeValue("SupportExpiration"));
					builder.AppendLine();
					builder.AppendFormat(EvidenceCenter.Base.Properties.Terms.LicenseCode0, featureManager.RegistrationKey);
					builder.AppendLine();
				}
				
				builder.AppendLine();
			}
			if (!String.IsNullOrWhiteSpace(header))
				builder.AppendLine(header);
			builder.AppendLine("======================================================");
			WriteMessage(builder.ToString());
		}

		private void WriteMessage(String message)
		{
			messageQueue.Enqueue(message);

			#region MessageWritten event
			// Subscribers are notified on the writer's thread before the message reaches disk.
			if (MessageWritten != null)
				MessageWritten(this, new TaskLoggerEventArgs(message));
			#endregion

			// Only the first message after a flush arms a one-shot timer, so messages are batched
			// and written 2000 ms after that first one.
			lock (lockTimer)
			{
				if (timerIsEnabled)
					return;
				msgBufferFlushTimer.Change(msgBufferFlushTime, Timeout.Infinite);
				timerIsEnabled = true;
			}
		}

		private void WriteQueueIntoTheFile()
		{
			try
			{
				// The queue is drained in the timer thread; Flush runs the same path
				// synchronously, and logFileLock serialises the two.
				if (!messageQueue.Any()) return;

				lock (logFileLock)
				{
					// Opening with OpenOrCreate and then seeking to the end appends to the file,
					// while FileShare.ReadWrite lets viewers keep it open.
					using (System.IO.FileStream fileStream = new System.IO.FileStream(LogFile, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite))
					{
						// seek to the end of the file to append
						fileStream.Seek( 0, System.IO.SeekOrigin.End );

						using (System.IO.StreamWriter writer = new System.IO.StreamWriter(fileStream))
						{
							string message;
							while (messageQueue.TryDequeue(out message))
								writer.WriteLine(message);
						}
					}
				}
			}
			catch (System.Exception)
			{
			}
			finally
			{
				// Clearing the flag in finally allows the next message to re-arm the timer even
				// after an I/O failure. Messages that fail to write are lost.
				timerIsEnabled = false;
			}
		}

		private void OnTick(object state)
		{
			WriteQueueIntoTheFile();
		}

		const int msgBufferFlushTime = 2000;
		private readonly Timer msgBufferFlushTimer;
		private volatile bool timerIsEnabled = false;

		/// <summary>
		/// Writes log buffer to a file.
		/// </summary>
		public void Flush()
		{
			WriteQueueIntoTheFile();
		}

		private string LogWithCurrentObject(string message)
		{
			StringBuilder builder = new StringBuilder();
			if (CurrentObject != null)
			{
				builder.AppendFormat(
					"{0}: Current object {1}:",
					DateTime.Now, CurrentObject.ObjectInfo );
				builder.AppendLine();
			}
			builder.Append(message);
			return builder.ToString();
		}

		#region ITaskLogger Members

		/// <summary>
		/// Writes error message to the log.
		/// </summary>
		/// <param name="message">Messages to write.</param>
		/// <param name="arguments">Message formatting arguments.</param>
		public void LogError( string message, params object[] arguments )
		{
			LogError( message, null, arguments );
		}

		private string FormatMessageSafe(string message, params object[] args)
		{
			// A null or empty message becomes an empty string.
			if (String.IsNullOrEmpty(message))
				return String.Empty;

			// With no arguments the message is returned verbatim, so stray braces are harmless in
			// that case.
			if (args == null || !args.Any())
				return message;
			else
			{
				try
				{
					return String.Format(CultureInfo.InvariantCulture, message, args);
				}
				catch
				{
				}
			}

			// A format error drops the whole message text rather than throwing.
			return String.Empty;
		}

		/// <summary>
		/// Writes error message to the log.
		/// </summary> 
		/// <param name="message">Messages to write.</param>
		/// <param name="e">Exception.</param>
		/// <param name="arguments">Message formatting arguments.</param>
		public void LogError(string message, Exception e, params object[] arguments)
		{
			try
			{
				string fullMessage = FormatMessageSafe(message, arguments);
				WriteMessage(LogWithCurrentObject(
					String.Format(
						"{0}: Error occurred {1} {2}", 
						DateTime.Now, 
						fullMessage,
						e != null ? e.ToString() : String.Empty)));
			}
			catch
			{
			}
		}

		public void LogDebugMessage(string message, params object[] args)
		{
		}


		/// <summary>
		/// Writes message to the log.
		/// </summary>
		/// <param name="message">Messages to write.</param>
		/// <param name="delegateToDump">Delegate to dump.</param>
		public void LogMessage(string message, NoParametersDelegate delegateToDump)
		{
			// A null delegate throws here before anything is logged.
			string delegateInfo = String.Format( "Name: {0}, Target: {1}",
				delegateToDump.Method.Name, delegateToDump.Target);

			var msg = String.Format("{0}\nMethod was executed information: {1}\n",
				message, delegateInfo);
			// This calls the params overload with no arguments, so the combined text is not
			// treated as a format string.
			LogMessage(msg);
		}

		/// <summary>
		/// Writes message to the log. 
		/// </summary>
		/// <param name="message">Messages to write.</param>
		/// <param name="arguments">Message formatting arguments.</param>
		public void LogMessage(string message, params object[] arguments)
		{
			// An empty message is dropped entirely, with no timestamp line written.
			if (String.IsNullOrEmpty(message))
				return;
			try
			{
				WriteMessage(String.Format("{0}: {1}", DateTime.Now, FormatMessageSafe(message, arguments)));
			}
			catch
			{
			}
		}

		#endregion

		#endregion
	}
}
