/*
 * Provides an asynchronous counting semaphore. WaitAsync takes a permit at once if any remain;
 * otherwise it queues a pending task. Release hands its permit straight to the oldest waiter in
 * FIFO order, or returns it to the count when nobody waits. One lock on the waiter queue guards
 * both the queue and the count. Release has no upper bound, so extra calls raise the count past
 * its starting value.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BradaLin.Utils
{
    public sealed class AsyncSemaphore
    {
        private static readonly Task Completed = TaskEx.FromResult(true);
        private readonly Queue<TaskCompletionSource<bool>> waitingTasks = new Queue<TaskCompletionSource<bool>>();
        private int currentCount;

        public AsyncSemaphore(int count)
        {
            if (count < 0)
            {
                throw new ArgumentOutOfRangeException("count");
            }

            currentCount = count;
        }

        public Task WaitAsync()
        {
            lock (waitingTasks)
            {
                if (currentCount > 0)
                {
                    currentCount--;
                    return Completed;
                }

                var taskCompletionSource = new TaskCompletionSource<bool>();
                waitingTasks.Enqueue(taskCompletionSource);
                return taskCompletionSource.Task;
            }
        }

        public void Release()
        {
            TaskCompletionSource<bool> taskToRelease = null;
            lock (waitingTasks)
            {
                if (waitingTasks.Count > 0)
                    taskToRelease = waitingTasks.Dequeue();
                else
                    currentCount++;
            }

            // SetResult runs outside the lock because awaiting continuations may run synchronously
            // on this thread. Running them while the lock is held could block other callers or
            // re-enter the semaphore under the lock.
            if (taskToRelease != null)
                taskToRelease.SetResult(true);
        }
    }
}
