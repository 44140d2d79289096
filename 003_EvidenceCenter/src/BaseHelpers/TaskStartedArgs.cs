/*
 * Event arguments naming the task that has just begun running.
 */
using System;

namespace BaseHelpers
{
    public class TaskStartedArgs : EventArgs
    {
        public Task Task { get; private set; }

        public TaskStartedArgs(Task task)
        {
            Task = task;
        }
    }
}
