/*
 * Defines a disposable item detector that receives progress, cancellation, logging and status
 * objects through Initialize. It handles one item per ProcessItem call, returning through out
 * parameters whether the item was recognized and extra text, and CleanUpResults takes an item to
 * clear its results.
 */
using System;
using EvidenceCenter.Base;

namespace Tasks.Filtering
{
	public interface IDetector : IDisposable
	{
		string OperationName { get; }
		string DisplayName { get; }

		void ProcessItem(object item, out bool recognized, out string additionalInfo);
		string ResultName { get; }

		void Initialize(ITaskProgress taskProgressBinder, ICancelable cancellable, ITaskLogger taskLogger, TaskStatusAccumulator statusAccumulator);
		void CleanUpResults(object item);
	}
}
