/*
 * Thin wrapper around the writer in EvidenceCenter.Base that forwards every logging call to it and
 * re-raises its MessageWritten event with the wrapper as sender. Per-task log paths are built
 * under the logs root from a timestamp, a guid prefix and a shortened, cleaned task name, and
 * BaseTask.Run creates one of these when no logger was supplied.
 */
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Linq;
using Fennetor.Core.Logging;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Exceptions;
using EvidenceCenter.Helpers;
using ProtoBuf;
using ProtoBuf.Meta;
using IO = System.IO;

namespace EvidenceCenter
{
	/// <summary>
	/// Writes an output to disk file.
	/// Additional class for task-related logs.
	/// </summary>
	internal sealed class TaskLogger : ITaskLogger
	{
		/// <summary>
		/// An extension of log files.
		/// </summary>
		private const string logExtension = "txt";

		[Obsolete( "Use Program.GlobalLog instead" )]
		internal static ITaskLogger Entity { get { return Program.GlobalLog; } }

		/// <summary>
		/// Evaluated once when the type is initialized, and true when any command-line argument
		/// equals "-trace-versatile", ignoring case.
		/// </summary>
		internal static readonly bool NativeIoLogEnabled = Environment.GetCommandLineArgs().Any( param => param.Equals( "-trace-versatile", StringComparison.InvariantCultureIgnoreCase ) );

		/// <summary>
		/// Path to the log file.
		/// </summary>
		public string LogFile { get { return logWriter.LogFile; } }

		/// <summary>
		/// Target of every forwarded call, assigned once in the constructor.
		/// </summary>
		readonly ITaskLogger logWriter;


		public bool IsTraceEnabled { get { return logWriter.IsTraceEnabled; } }

		public IDumpableObject CurrentObject
		{
			get
			{

				return logWriter.CurrentObject;
			}
			set
			{
				logWriter.CurrentObject = value;
			}
		}

		public event EventHandler<TaskLoggerEventArgs> MessageWritten;

		internal TaskLogger( string filepath, string brandingName )
		{
			var logWriter = new EvidenceCenter.Base.TaskLogger( filepath, brandingName );
			// The handler re-raises the writer's messages so subscribers see this wrapper, not the
			// inner writer, as sender.
			logWriter.MessageWritten += OnMessageWritten;
			this.logWriter = logWriter;
		}

		void OnMessageWritten( object sender, TaskLoggerEventArgs e )
		{
			// Builds new event args that carry only the message text.
			if( MessageWritten != null )
				MessageWritten( this, new TaskLoggerEventArgs( e.Message ) );
		}

		/// <summary>
		/// The path comes from the task's name and Guid, and the product name with build is passed
		/// to the writer.
		/// </summary>
		public TaskLogger( ITask task )
			: this( GetLogFilePath( task ), BrandManager.ProductFullNameWithBuild )
		{
		}

		private static string GetLogFileFolder()
		{
			return CaseDataHelper.LogsRootDirectory;
		}

		/// <summary>
		/// Generate automatic log name.
		/// </summary>
		/// <param name="task"></param>
		/// <returns></returns>
		private static string GetLogFilePath( ITask task )
		{
			return GetLogFilePath( task.TaskName, task.Guid );
		}

		public static string GetLogFullFilePathForFolder( string logFolder, string name )
		{
			// Uses a fresh Guid, so the two-character prefix in the name varies from call to call.
			return GetLogFullFilePathForFolder( logFolder, name, Guid.NewGuid() );
		}

		private static string GetLogFullFilePathForFolder( string logFolder, string name, Guid guid )
		{
			// The name is the local date and time in the form year.MM.dd_HH.mm.ss, then the guid's
			// first two characters, then at most 15 characters of the name after cleanup, then
			// "txt". For example, a name of "Disk image analysis" contributes "Disk image anal".
			var shortFileName = String.Format( CultureInfo.InvariantCulture, "{0}.{1:D2}.{2:D2}_{3:D2}.{4:D2}.{5:D2}.{6}.{7}.{8}"
								  , DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second
								  , guid.ToString().Substring( 0, 2 ), Fennetor.IO.Path.CleanupFileName( name.Substring( 0, Math.Min( name.Length, 15 ) ) ), logExtension );
			return FileHelper.GetUniqueFileName( logFolder, shortFileName );
		}

		/// <summary>
		/// Generate automatic log name.
		/// </summary>
		/// <returns></returns>
		private static string GetLogFilePath( string name, Guid guid )
		{
			var logFolder = GetLogFileFolder();
			return GetLogFullFilePathForFolder( logFolder, name, guid );
		}

		#region ITaskProgress Members

		public void StartTask( ITask task )
		{
			logWriter.StartTask( task );
		}

		#endregion

		#region ITaskLogger Members


		public void WriteHeader( string header )
		{
			logWriter.WriteHeader( header );
		}

		/// <summary>
		/// Passes a null exception. A call such as LogError(msg, ex) with an Exception argument
		/// binds to the overload below, because Exception is a closer match than params object[].
		/// </summary>
		public void LogError( string message, params object[] arguments )
		{
			LogError( message, null, arguments );
		}

		public void LogError( string message, Exception e, params object[] arguments )
		{
			logWriter.LogError( message, e, arguments );
		}

		public void Trace( string message, params object[] arguments )
		{
			logWriter.Trace( message, arguments );
		}
		public void LogMessage( string message, NoParametersDelegate delegateToDump )
		{
			logWriter.LogMessage( message, delegateToDump );
		}

		public void LogMessage( string message, params object[] arguments )
		{
			logWriter.LogMessage( message, arguments );
		}

		public void LogDebugMessage( string message, params object[] arguments )
		{
			logWriter.LogDebugMessage( message, arguments );
		}

		/// <summary>
		/// BaseTask.Run calls this in its finally block so buffered output is written even when the
		/// task fails or is canceled.
		/// </summary>
		public void Flush()
		{
			logWriter.Flush();
		}

		#endregion
	}
}
