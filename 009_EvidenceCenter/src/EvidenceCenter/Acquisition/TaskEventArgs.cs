/*
 * Two event argument types: one carries the task that completed, the other a ready-made
 * elapsed-time string, and both values are set only through their constructors.
 */
using System;
using EvidenceCenter.Base;

namespace EvidenceCenter.Acquisition
{
    class TaskCompletedEventArgs : EventArgs
    {
        public ITask Task { get; private set; }

        public TaskCompletedEventArgs(ITask task)
        {
            Task = task;
        }
    }

    class TaskElapsedTimeArgs : EventArgs
    {
        public string ElapsedTimeStr { get; private set; }

        public TaskElapsedTimeArgs(string elapsedTimeStr)
        {
            ElapsedTimeStr = elapsedTimeStr;
        }
    }

}
