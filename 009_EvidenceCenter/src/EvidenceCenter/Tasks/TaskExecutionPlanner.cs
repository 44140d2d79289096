/*
 * Chooses which queued task of a case runs next. It tries the priority queues in a fixed order and
 * gates the lower ones on counts of what is already executing. A dequeued task leaves its queue,
 * and analysis tasks are held back while another analysis runs.
 */
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using Fennetor.Core.Logging;
using EvidenceCenter.Base;

namespace EvidenceCenter.Tasks
{
  internal static class TaskManagerConfiguration
  {
    /// <summary>
    /// Example: on 8 processors the CPU and session limits are 8 and the total limit is 18.
    /// </summary>
    public static readonly int MaxAllowedThreads = System.Environment.ProcessorCount;
    public static readonly int MaxAllowedTotalThreads = 10 + TaskManagerConfiguration.MaxAllowedThreads;
    public static readonly int MaxAllowedSessionThreads = System.Environment.ProcessorCount;
    public const bool CancelChildAnalysisWhenParentCanceled = true;
    public const int MaxTaskCancelationTimeout = 10000;
    public const int MaxTaskCancelationTimeoutPerTaskForCancelAll = 10;
    public const int EnqueThreadRelaxTimeMs = 100;
  }

  internal class TaskExecutionContext
  {
    public ITask Task;
    public Thread Thread;
  }

  internal sealed class TaskExecutionPlanner
  {
    private CaseTaskPool taskPool;
    private IBasicLogger logger;

    public TaskExecutionPlanner(CaseTaskPool taskPool, IBasicLogger logger)
    {
      this.taskPool = taskPool;
      this.logger = logger;
    }

    private ITask SearchTaskToRunNext(ThreadPriority priority)
    {
      ConcurrentQueue<ITask> source;
      if (!taskPool.TaskPool.TryGetValue(priority, out source))
        return null;
      // Checked once per call, so the postponing below works from the executing set as it stood at
      // this moment.
      bool analysisRunning = taskPool.ExecutingTasks.Any(pair => pair.Value.Task.TaskType == TaskType.Analysis);
      ITask result;
      ConcurrentQueue<ITask> postponedTasks = new ConcurrentQueue<ITask>();
      // Dequeues until it finds a task that may run or the queue empties (result is then null);
      // analysis tasks met while an analysis runs are set aside. Example: with queue A1, A2, B and
      // an analysis running, B is returned and A1 and A2 are set aside.
      while (source.TryDequeue(out result) && analysisRunning && result.TaskType == TaskType.Analysis)
        postponedTasks.Enqueue(result);
      // Postponed tasks go back at the tail, behind anything enqueued in the meantime.
      foreach (ITask task in postponedTasks)
        source.Enqueue(task);
      return result;
    }

    public bool ScheduleNextTask(out ITask task)
    {
      // Highest tasks start regardless of any limit.
      task = this.SearchTaskToRunNext(ThreadPriority.Highest);
      if (task != null)
      {
        this.logger.Trace("High priority task {0} will be executed next", task.TaskName);
        return true;
      }
      // The limits are compared with <=, so a task may start while the count equals the limit:
      // with 8 sessions running and a limit of 8, one more can start.
      if (this.taskPool.ExecutingTasks.Count(inProgress => inProgress.Value.Task.IsAnalysisSession) <= TaskManagerConfiguration.MaxAllowedSessionThreads)
      {
        task = this.SearchTaskToRunNext(ThreadPriority.AboveNormal);
        if (task != null)
        {
          this.logger.Trace("Above normal priority task {0} will be executed next", task.TaskName);
          return true;
        }
      }
      if (this.taskPool.ExecutingTasks.Count(inProgress => inProgress.Value.Task.CpuLimitRequired) <= TaskManagerConfiguration.MaxAllowedThreads)
      {
        task = this.SearchTaskToRunNext(ThreadPriority.BelowNormal);
        if (task != null)
        {
          this.logger.Trace("Below normal priority task {0} will be executed next", task.TaskName);
          return true;
        }
      }
      // The total limit gates only Normal tasks, which are checked last.
      if (this.taskPool.ExecutingTasks.Count > TaskManagerConfiguration.MaxAllowedTotalThreads)
      {
        task = null;
        return false;
      }
      task = this.SearchTaskToRunNext(ThreadPriority.Normal);
      if (task != null)
      {
        this.logger.Trace("Normal priority task {0} will be executed next", task.TaskName);
        return true;
      }
      return false;
    }
  }
}
