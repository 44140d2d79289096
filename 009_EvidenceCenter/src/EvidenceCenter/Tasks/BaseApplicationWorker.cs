/*
 * Base for work that runs in a child process. Run wraps the subclass's RunInternal: a cancel
 * request ends in a reset status, and any other exception is logged as a failure. Progress is not
 * sent straight away; it is pushed on a stack that a timer drains about once a second, and only
 * the newest message goes out through ProgressInfo. Finalize reports the outcome as custom data,
 * and the Register methods pass disks to the process context. Cancellation is cooperative:
 * RequestCancel only sets a flag, which the work must poll through ProcessCancel.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using EvidenceCenter.Acquisition;
using EvidenceCenter.Acquisition.MobileImager;
using EvidenceCenter.ApplicationClient;
using EvidenceCenter.Base;
using EvidenceCenter.Helpers;
using EvidenceCenter.Tasks.Export;
using EvidenceCenter.Tasks.Extraction;
using EvidenceCenter.Tasks.Extraction.PostProcessing;
using EvidenceCenter.Tasks.Filtering;
using EvidenceCenter.Tasks.SearchHistory;
using EvidenceCenter.Tasks.SearchProfiles;
using ProtoBuf;

namespace EvidenceCenter.Tasks
{
	/// <summary>
	/// protobuf-net picks the concrete subclass by these include tags, so each tag must stay unique
	/// and identical on both sides of the exchange.
	/// </summary>
	[ProtoContract]
	[ProtoInclude(200, typeof(ExportHistoryProcessWorker))]
	[ProtoInclude(300, typeof(ExtractDataProcessWorker))]
	[ProtoInclude(400, typeof(SearchProfilesProcessWorker))]
	[ProtoInclude(500, typeof(PostProcessorExtractionWorker))]
	[ProtoInclude(600, typeof(SearchProcessWorker))]
	[ProtoInclude(700, typeof(DiskImagerProcessWorker))]
	[ProtoInclude(800, typeof(MobileDeviceImagerProcessWorker))]
	[ProtoInclude(900, typeof(DetectionProcessWorker))]
	[ProtoInclude(1000, typeof(ExportForEvidenceReaderProcessWorker))]
	public abstract class BaseApplicationWorker : IApplicationWorker, ICancelable, IDisposable, ITaskProgressPresenter
	{
		private const int dbOpTimeout = 10000;
		private const int progressRefreshRate = 1000;
		/// <summary>
		/// Holds progress messages not yet reported; each tick sends only the top (newest) entry
		/// and discards the rest.
		/// </summary>
		private readonly ConcurrentStack<Tuple<string, int>> progress = new ConcurrentStack<Tuple<string, int>>();
		protected readonly TaskStatusAccumulator StatusAccumulator = new TaskStatusAccumulator();
		protected TaskProgressBinder TaskProgressBinder;
		private Timer progressReportTimer;
		/// <summary>
		/// Becomes 1 once cancellation is requested; nothing here sets it back to 0.
		/// </summary>
		private int cancelRequested;

		protected bool IsCancelled
		{
			get { return cancelRequested == 1; }
		}

		[ProtoMember(1, Name = "TaskName")] public string TaskName { get; set; }
		public event EvidenceCenter.ApplicationClient.OnProgress ProgressInfo;
		public event OnData CustomDataReady;
		public event OnUpdate Update;

		public BaseApplicationWorker()
		{
			// The timer is created disabled (-1, -1) and armed by Run; outside a child process
			// there is no timer to report progress.
			if (ApplicationEnvironment.IsChildProcess)
				progressReportTimer = new Timer(OnReportTimerTick, this, -1, -1);
		}

		public void Run()
		{
			try
			{
				StartReportTimer();
				RunInternal();
			}
			catch (CancelRequestedException)
			{
				StatusAccumulator.Reset();
			}
			catch (Exception ex)
			{
				TaskLogger.LogError("Error during process task execution", ex);
				StatusAccumulator.FailureOccurred();
			}
			finally
			{
				StopReportTimer();
			}
		}

		public virtual ITaskLogger TaskLogger { get; set; }
		public IProcessInitializable ProcessContext { get; set; }

		public virtual bool CloseProcessOnComplete
		{
			get { return true; }
		}

		protected abstract void RunInternal();

		protected void FireProgress(string message, int percent)
		{
			if (ProgressInfo == null)
				return;
			// Empty messages are dropped, so an update that carries only a percent never reaches
			// listeners.
			if (string.IsNullOrEmpty(message))
				return;
			progress.Push(new Tuple<string, int>(message, percent));
		}

		private void StartReportTimer()
		{
			if (progressReportTimer == null)
				return;
			// Messages left over from an earlier run are cleared before the first tick, which is
			// due at once.
			progress.Clear();
			progressReportTimer.Change(0, progressRefreshRate);
		}

		private void StopReportTimer()
		{
			if (progressReportTimer == null)
				return;
			progressReportTimer.Change(-1, -1);
			progress.Clear();
		}

		private static void OnReportTimerTick(object state)
		{
			var source = (BaseApplicationWorker) state;
			var timer = source.progressReportTimer;
			if (timer == null)
				return;
			// The timer is stopped while the tick runs and re-armed as a one-shot in finally, so
			// ticks never overlap even if a handler is slow; the period set in StartReportTimer
			// only matters until the first tick.
			timer.Change(-1, -1);
			try
			{
				Tuple<string, int> progressMessage;
				if (!source.progress.TryPop(out progressMessage))
					return;
				// Example: if three messages were pushed since the last tick, the newest is sent
				// and the other two are counted, cleared and traced.
				int rejectedStatusesCount = source.progress.Count;
				source.progress.Clear();
				source.TaskLogger.Trace("Prevented {0} status update from firing", rejectedStatusesCount);
				int num = progressMessage.Item2;
				// A percent of 0 is sent as 1.
				source.ProgressInfo(progressMessage.Item1, num == 0 ? 1 : num);
			}
			finally
			{
				timer.Change(progressRefreshRate, -1);
			}
		}

		protected virtual void FireCustomData(object data)
		{
			if (CustomDataReady == null)
				return;
			CustomDataReady(this, data);
		}

		protected void FireUpdate(IProfile profile)
		{
			if (Update == null)
				return;
			Update(profile);
		}

		public ManualResetEvent RequestCancel()
		{
			// Only raises the flag; the work stops at its next ProcessCancel call, which throws
			// CancelRequestedException for Run to catch.
			Interlocked.Exchange(ref cancelRequested, 1);
			return null;
		}

		public virtual void ProcessCancel()
		{
			if (cancelRequested != 1)
				return;
			throw new CancelRequestedException();
		}

		public void AddTask(ITask task)
		{
		}

		public void UpdateProgress(TaskInformation taskInformation)
		{
			FireProgress(taskInformation.CurrentOperation, taskInformation.PercentsCompleted);
		}

		public void UpdateCustomData(object data)
		{
			FireCustomData(data);
		}

		public virtual void Finalize(System.Threading.Tasks.TaskStatus status)
		{
			var mainDbInstance = ApplicationEnvironment.MainDbInstance;
			if (mainDbInstance != null)
				mainDbInstance.WaitDbQueueDrain(-1);
			// Only a Faulted status adds a failure; any other status leaves the accumulator as the
			// run left it.
			if (status != System.Threading.Tasks.TaskStatus.Canceled && status == System.Threading.Tasks.TaskStatus.Faulted)
				StatusAccumulator.FailureOccurred();
			TaskLogger.Flush();
			// A cancelled run reports Canceled, not the status its reset accumulator would give.
			FireCustomData(IsCancelled ? TaskStatus.Canceled : StatusAccumulator.Status);
		}

		protected void RegisterSourceAndParent(IDisk disk)
		{
			if (disk == null)
				return;
			// Recursing first registers the root ancestor before its descendants, and the given
			// disk last.
			RegisterSourceAndParent(disk.Parent);
			RegisterSingleSource(disk);
		}

		protected void RegisterSourceAndChildren(IDisk disk)
		{
			if (disk == null)
				return;
			RegisterSingleSource(disk);
			// Pre-order: each disk is registered before its children.
			foreach (var child in disk.Children)
				RegisterSourceAndChildren(child);
		}

		private void RegisterSingleSource(IDisk disk)
		{
			ProcessContext.RegisterSingleSource(disk);
		}

		protected void RegisterSingleSource(int diskId)
		{
			ProcessContext.RegisterSingleSource(diskId);
		}

		protected void RegisterSource(IProfile profile)
		{
			if (profile == null)
				return;
			RegisterSourceAndParent(profile.Disk);
		}

		public void Dispose()
		{
			// Dropping every handler releases the subscribers this worker was holding.
			ProgressInfo = null;
			CustomDataReady = null;
			Update = null;
		}
	}
}
