/*
 * Measures elapsed wall-clock time for a using block, logging a start message on construction and
 * a duration message on disposal, both only when the logger has tracing enabled.
 */
using System;
using EvidenceCenter.Base;

namespace EvidenceCenter.Base
{
	/// <summary>
	/// Class calculates operation execution time
	/// </summary>
	public class TimeBench : IDisposable
	{
		ITaskLogger logger;
		readonly DateTime startTime;
		readonly string startOperationMsg;
		readonly string endOperationMsg;

		public TimeBench(string operationName)
			: this(ApplicationEnvironment.GlobalLog, operationName, "")	{}

		/// <param name="endOperationMsg">string supporting a float format parameter representing time seconds that took operation</param>
		public TimeBench(ITaskLogger logger, string startOperationMsg, string endOperationMsg = "")
		{
			this.logger = logger;
			startTime = DateTime.Now;
			this.startOperationMsg = startOperationMsg;
			this.endOperationMsg = endOperationMsg;
			if(logger!=null && logger.IsTraceEnabled)
				logger.LogMessage(startOperationMsg);
		}

		public void Dispose()
		{
			DateTime end = DateTime.Now;
			if (logger!=null && logger.IsTraceEnabled)
			{
				double seconds = (end - startTime).TotalSeconds;
				// With no end message the duration is appended, so "Load" after 2.5 seconds gives
				// "Load took 2.5 sec"; otherwise endOperationMsg is formatted with the seconds as
				// {0}.
				string msg = String.IsNullOrEmpty(endOperationMsg)?
					startOperationMsg + String.Format(" took {0} sec", seconds):
					String.Format(endOperationMsg, seconds);
				logger.LogMessage(msg);
			}
			// Clearing the logger makes any later Dispose call log nothing.
			logger = null;
		}
	}
}
