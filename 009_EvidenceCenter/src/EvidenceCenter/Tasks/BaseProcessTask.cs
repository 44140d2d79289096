/*
 * Runs a task's work in a child process reached over a named pipe. The subclass supplies the
 * initializer and the worker, and the pipe server relays the child's progress, custom data and
 * profile updates to the abstract handlers. The final status arrives as custom data (see
 * SetTaskStatusFromCustomData) and is then normalized through a status accumulator. Exceptions map
 * to Canceled or Failure.
 */
using System;
using System.Threading;
using EvidenceCenter.ApplicationClient;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Helpers;
using EvidenceCenter.Properties;

namespace EvidenceCenter.Tasks
{
	public abstract class BaseProcessTask : BaseTask
	{
		/// <summary>
		/// Milliseconds the pipe server may wait for the child to connect (four minutes).
		/// </summary>
		private const int maxWaitConnectionTimeout = 240000;
		/// <summary>
		/// A fresh GUID for each task instance gives every task its own pipe name.
		/// </summary>
		private readonly string pipeName = Guid.NewGuid().ToString();

		protected BaseProcessTask(ITaskProgressPresenter progressProvider, TaskState parentTaskState)
			: base(progressProvider, parentTaskState)
		{
		}

		protected BaseProcessTask(ITaskProgressPresenter progressProvider, ITaskLogger logger = null,
			TaskState parentTaskState = null)
			: base(progressProvider, logger, parentTaskState)
		{
		}

		protected abstract BaseProcessInitializer CreateProcessInitializer();
		protected abstract BaseApplicationWorker CreateApplicationWorker();
		protected abstract void OnCustomDataReady(object sender, object data);
		protected abstract void FireProgress(string operationname, int percents);
		protected abstract void UpdateHandler(IProfile profile);

		private void TryToRunTask(bool finalTurn)
		{
			var initializer = CreateProcessInitializer();
			if (initializer == null)
			{
				TaskLogger.LogError("Process initializer is empty");
				TaskStatus = TaskStatus.Failure;
			}
			else
				try
				{
					using (var pipeServer = new ApplicationPipeServer(initializer, TaskLogger, this, pipeName,
						maxWaitConnectionTimeout, TaskName))
					{
						if (!pipeServer.Start(Settings.Default.OptimizeWorkerAffinity))
						{
							TaskStatus = TaskStatus.Failure;
						}
						else
						{
							try
							{
								// The thread stays pinned for the whole run and is unpinned in
								// finally, after the handlers are detached.
								System.Threading.Thread.BeginThreadAffinity();
								ThreadHelper.SetThreadAffinity();
								pipeServer.ProgressInfo += FireProgress;
								pipeServer.CustomDataReady += OnCustomDataReady;
								pipeServer.Update += UpdateHandler;
								var worker = CreateApplicationWorker();
								var taskRun = pipeServer.ScheduleAndRunTask(worker);
								// TaskStatus has by now been set from the worker's custom data; it
								// is folded into an accumulator so that mixed outcomes give a
								// combined status.
								// A cancelled run stays Canceled: the accumulator has no such outcome.
								if (TaskStatus == TaskStatus.Canceled)
									return;
								var finalStatus = new TaskStatusAccumulator();
								if (TaskStatus == TaskStatus.Failure)
									finalStatus.FailureOccurred();
								else if (TaskStatus == TaskStatus.Successful)
									finalStatus.SuccessItem();
								else if (TaskStatus == TaskStatus.FinishedWithErrors)
								{
									// FinishedWithErrors records one success and one failure.
									finalStatus.SuccessItem();
									finalStatus.FailureOccurred();
								}
								else if (TaskStatus == TaskStatus.Unknown)
								{
									TaskLogger.LogError(
										"Unexpected problem occured and task status is not set properly");
									// On a non-final turn the status stays Unknown.
									if (!finalTurn)
										return;
									finalStatus.FailureOccurred();
									// With an Unknown status on the final turn, a run that
									// ScheduleAndRunTask reported as done also counts a success
									// alongside the failure.
									if (taskRun)
										finalStatus.SuccessItem();
								}
								else
									finalStatus.FailureOccurred();
								TaskStatus = finalStatus.Status;
							}
							finally
							{
								pipeServer.ProgressInfo -= FireProgress;
								pipeServer.CustomDataReady -= OnCustomDataReady;
								pipeServer.Update -= UpdateHandler;
								ThreadHelper.ResetThreadAffinity();
								System.Threading.Thread.EndThreadAffinity();
							}
						}
					}
				}
				catch (CancelRequestedException)
				{
					TaskStatus = TaskStatus.Canceled;
				}
				catch (ThreadAbortException)
				{
					TaskStatus = TaskStatus.Canceled;
				}
				catch (Exception ex)
				{
					TaskLogger.LogError("Unexpected problem occurs", ex);
					TaskStatus = TaskStatus.Failure;
				}
		}

		protected void SetTaskStatusFromCustomData(object data)
		{
			// Any other payload is ignored. A boxed int unboxes directly to the enum, so a worker
			// may send either form.
			if (!(data is int) && !(data is TaskStatus))
				return;
			TaskStatus = (TaskStatus) data;
		}

		protected override void RunTask()
		{
			TryToRunTask(true);
		}
	}
}
