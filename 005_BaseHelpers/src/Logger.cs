using System;
using System.Collections.Generic;
using System.Linq;

namespace BaseHelpers
{
	internal class LogTerms
	{
		public const string ErrorWhileLoggingX = "Error while logging error, {0}";

	}

	/// <summary>
	/// Process-wide logger that fans each call out to all registered writers.
	/// </summary>
	public class Logger : SingletonBase<Logger>, ILog
	{
		public void AddWriter(ILog writer)
		{
			_writer.AddWriter(writer);
		}

		private class MultiWriter : ILog
		{
			public void AddWriter(ILog writer)
			{
				// Only one DebugWriter is kept; any other writer can be added more than once and
				// will then receive each message twice.
				if (writer is DebugWriter) // prevent multiple DebugWriters
					if (_writers.Any(w => w is DebugWriter)) return;

				_writers.Add(writer);
			}

			public void ReportException(System.Exception ex)
			{
				// Each writer is isolated: a failing writer neither stops the others nor is
				// reported.
				_writers.ForEach(writer =>
				{
					try
					{
						writer.ReportException(ex);
					}
					catch (Exception)
					{
						// If writing fails there is no reason to report this
					}
				});
			}

			public void ReportException(string source, System.Exception ex)
			{
				_writers.ForEach(writer =>
				{
					try
					{
						writer.ReportException(source, ex);
					}
					catch (Exception)
					{
						// If writing fails there is no reason to report this
					}
				});
			}

			public void ReportMessage(string msg)
			{
				_writers.ForEach(writer =>
				{
					try
					{
						writer.ReportMessage(msg);
					}
					catch (Exception)
					{
						// If writing fails there is no reason to report this
					}
				});
			}

			public void ShowUserNotification(string caption, string message)
			{
				_writers.ForEach(writer =>
				{
					try
					{
						writer.ShowUserNotification(caption, message);
					}
					catch (Exception)
					{
						// If writing fails there is no reason to report this
					}
				});
			}

			/// <summary>
			/// The list is not locked, so adding writers while other threads log is not guarded.
			/// </summary>
			List<ILog> _writers = new List<ILog>();

		}
		public void ReportException(System.Exception ex)
		{
			_writer.ReportException(ex);
		}

		public void ReportException(string source, System.Exception ex)
		{
			_writer.ReportException(source, ex);
		}

		public void ReportMessage(string msg)
		{
			_writer.ReportMessage(msg);
		}

		public void ShowUserNotification(string caption, string message)
		{
			_writer.ShowUserNotification(caption, message);
		}
		
		protected override void FinalConstruct()
		{
			// Created here rather than in a field initializer because SingletonBase calls
			// FinalConstruct right after construction.
			_writer = new MultiWriter();
		}

		private MultiWriter _writer;

	}
}
