/*
 * Wraps an Action so another thread can wait for it: RunMe runs the worker, stores any thrown
 * exception in Exception instead of letting it escape, and always sets CompletedEvent afterwards.
 */
using System;
using System.Threading;

namespace EvidenceCenter.Base.Db {

/// <summary>
/// Waits for task completion
/// </summary>
	public sealed class WaitableTask {
		private readonly Action worker;
		private readonly ManualResetEvent completedWaitHandle = new ManualResetEvent(false);

		public Exception Exception { get; private set; }

		public WaitableTask(Action worker) {
			this.worker = worker;
		}

		public void RunMe() {
			try {
				worker();
			} catch(Exception ex) {
				Exception = ex;
			} finally {
				completedWaitHandle.Set();
			}
		}

		public WaitHandle CompletedEvent {
			get { return completedWaitHandle; }
		}
	}

}
