/*
 * Runs an action on a background thread once at start, then each time a full period passes with no
 * signal. One ManualResetEvent is owned and finally disposed by the worker loop. Change and
 * Dispose set it to cut a wait short. The Sync variant stops on the first exception, and its
 * Dispose blocks until the thread ends.
 */
using System;
using System.Threading;
using EvidenceCenter.Base.Helpers;

namespace EvidenceCenter.Base.Threading
{
	/// <summary>
	/// Создает поток, который выполняет действие с определённым периодом
	/// Если пришло окончание, поток перестает исполняться
	/// </summary>
	public class ManualThreadTimerSync : ManualThreadTimer
	{
		public ManualThreadTimerSync(string threadName, Action<object> action, object state, int period)
			: base(threadName, action, state, period)
		{ }

		public Exception CatchedException { get; private set; }

		protected override void ExecuteTimerAction()
		{
			if (timeToDispose)
				return;
			try
			{
				action(state);
			}
			catch (Exception ex)
			{
				// Stopping the loop on a failure keeps the exception from escaping the worker
				// thread, and the caller reads it from CatchedException.
				timeToDispose = true;
				CatchedException = ex;
			}
		}

		public override void Dispose()
		{
			base.Dispose();
			Join();
		}

		private void Join()
		{
			while (workerThread.IsAlive)
				workerThread.Join(10);
		}
	}

	/// <summary>
	/// Создает поток, который выполняет действие с определённым периодом
	/// Если пришло окончание, поток перестает исполняться
	/// </summary>
	public class ManualThreadTimer : IDisposable
	{
		private ManualResetEvent periodActionEvent = new ManualResetEvent(false);
		protected readonly Action<object> action;
		protected bool timeToDispose;
		private int period;
		protected Thread workerThread;
		protected readonly object state;

		public ManualThreadTimer(string threadName, Action<object> action, object state, int period)
		{
			this.action = action;
			this.state = state;
			this.period = period;
			StartThread(threadName, Waiter);
		}

		private void StartThread(string threadName, Action work)
		{
			workerThread = new Thread(
				() => ThreadHelper.ThreadWorkerWithAffinity(work))
			               	{
				IsBackground = true,
				CurrentUICulture = Thread.CurrentThread.CurrentUICulture,
				CurrentCulture = Thread.CurrentThread.CurrentCulture,
				Name = threadName
			               	};
			workerThread.Start();
		}

		protected virtual void ExecuteTimerAction()
		{
			if (timeToDispose)
				return;
			action(state);
		}

		private void Waiter()
		{
			using (periodActionEvent)
			{
				ExecuteTimerAction();

				while (!timeToDispose)
				{
					// A signal means Change or Dispose interrupted the wait. The event is reset
					// and the loop waits again with the new period, without running the action.
					// Example: with period 1000, Change(5000) at 300 ms gives the next action at
					// about 5300 ms.
					if (periodActionEvent.WaitOne(period))
					{
						periodActionEvent.Reset();
					}
					else
					{
						ExecuteTimerAction();
					}
				}
			}
			// Null tells Change and Dispose that the loop has ended.
			periodActionEvent = null;
		}

		public void Change(int period)
		{
			if (periodActionEvent == null)
				return;
			if (timeToDispose)
				return;
			this.period = period; // дожидаться нет смысла, можно даже пропустить действие
			periodActionEvent.Set();
		}

		public virtual void Dispose()
		{
			timeToDispose = true;
			period = 0;
			var actionEvent = periodActionEvent;
			if (actionEvent != null)
				actionEvent.Set();
		}
	}
}
