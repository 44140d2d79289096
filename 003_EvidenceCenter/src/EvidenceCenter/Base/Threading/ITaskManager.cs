/*
 * Declares one method that queues a named unit of work taking an object argument.
 */
using System;

namespace EvidenceCenter.Base.Threading
{
	public interface ITaskManager
	{
		void QueueUserTaskItem(Action<object> worker, string name);
	}
}
