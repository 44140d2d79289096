/*
 * Measures how long a using block takes and, on Dispose, writes the elapsed milliseconds to Debug
 * output and optionally to the Logger. A static depth counter, shared by all instances and
 * threads, is raised in the constructor and lowered in Dispose, which gives nested benches their
 * indent and level.
 */
using System;
using System.Diagnostics;
using System.Threading;

namespace BaseHelpers
{
	/// <summary>
	/// Usage: <c>using(new TimeBench("compilation"))</c> in begining of an operation
	/// </summary>
	public class TimeBench : IDisposable
	{
		public TimeBench(string operationName, bool traceBench, bool logBench, Action<Int64> completedHandler)
		{
			lock (_staticLock) // prevent double indenting when bench starts from several threads
			{
				_indent++;
			}
			startTime = DateTime.Now;
			_traceBench = traceBench;
			// When the global LogBench is set it is ANDed in: global false turns off Logger output
			// for every bench, while global true keeps each instance's own choice.
			this.logBench = _globalLogBench.HasValue ? _globalLogBench.Value & logBench : logBench; // use global value if set
			_operationName = operationName;
			_completedHandler = completedHandler;
		}

		public TimeBench(string operationName, bool traceBench, bool logBench)
			: this(operationName, traceBench, logBench, null)
		{
		}

		public TimeBench(string operationName, bool traceBench)
			: this(operationName, traceBench, false, null)
		{
		}

		public TimeBench(string operationName)
			: this(operationName, true, false)
		{
		}

		public TimeBench(string operationName, int minIntervalMsToDump)
			: this(operationName, true, false)
		{
			_minIntervalMsToDump = minIntervalMsToDump;
		}

		private void LogMessage(string message)
		{
			BaseExceptionHelper.SafeLoggedHandler(() =>
			{
				// Benches deeper than MaxLogLevel are skipped. Because Dispose lowers the counter
				// first, a top-level bench logs at depth 0 with no indent.
				if (_indent > _maxLogLevel) return;
				var indent = 0;
				lock (_staticLock)
				{
					indent = Math.Max(_indent, 0);
				}
				message = string.Format("{0} [{1}] thread:'{3}', {2}", "".PadLeft(indent * 2), indent, message, Thread.CurrentThread.Name ?? "<no name>");

				if (_traceBench) Debug.WriteLine(message);
				if (logBench) Logger.Instance.ReportMessage(message);
			});
		}

		public static bool LogBench { set { _globalLogBench = value; } }

		public static int MaxLogLevel { set { _maxLogLevel = value; } }

		public void Dispose()
		{
			lock (_staticLock) // prevent double indenting when bench starts from several threads
			{
				if (_indent > 0)
					_indent--;	
			}
			var ms = (DateTime.Now - startTime).TotalMilliseconds;
			if (_completedHandler != null)
				_completedHandler((Int64)ms);
			// Zero means always log. With a threshold of 50, a 30 ms run logs nothing, although
			// the completed handler has already received 30.
			if (_minIntervalMsToDump == 0 || _minIntervalMsToDump <= ms)
			{
				var message = string.Format("{1} ms Profiler: [finished] {0}", _operationName, (Int64)ms);
				LogMessage(message);
			}
		}
		
		private static int _indent = 0;
		private static int _maxLogLevel = Int32.MaxValue;

		private DateTime startTime;
		private string _operationName;
		private readonly bool _traceBench = true;
		private readonly bool logBench;
		private Action<Int64> _completedHandler;
		private int _minIntervalMsToDump;
		private static object _staticLock = new object();
		private static bool? _globalLogBench;

	}
}
