/*
 * Event arguments carrying a finished task and its result; Cancel passes a null result.
 */
using System;

namespace BaseHelpers
{
    public class TaskCompletedArgs : EventArgs
    {
        public TaskResult Result { get; private set; }
        public Task Task { get; private set; }

        public TaskCompletedArgs(TaskResult result, Task task)
        {
            Result = result;
            Task = task;
        }
    }
}
