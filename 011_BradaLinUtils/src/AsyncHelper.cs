/*
 * Static async helpers built on Task continuations: batched processing, a minimum-duration
 * wrapper, WhenAll variants that gather each faulted task's exception into one AggregateException,
 * stream copying, an async add-or-update loop over ConcurrentDictionary, and wrappers that let a
 * caller stop waiting on a task. The methods are independent and share no state. The generic
 * WhenAll without a projection delegates to the projecting overload, and both public WhenAll
 * overloads skip continuation setup when given zero or one task.
 */
using System.IO;
using Nito.AsyncEx;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
// ReSharper disable SuggestBaseTypeForParameter
#pragma warning disable 1591

namespace BradaLin.Utils
{
    public static class AsyncHelper
    {
        public static async Task<IList<TResult>> ProcessInChunks<TInput, TResult>(IList<TInput> data, Func<TInput, Task<TResult>> action, int chunkSize, CancellationToken cancellationToken)
        {
            var taskFactory = new TaskFactory(cancellationToken);
            var taskLots = new List<List<TInput>>();

            // Slices data into consecutive lots; for example, 10 items with chunkSize 4 give lots
            // of 4, 4 and 2.
            for (var i = 0; i < data.Count; i += chunkSize)
            {
                var lot = data.Skip(i).Take(chunkSize);
                taskLots.Add(lot.ToList());
            }

            var results = new List<TResult>();

            foreach (var taskLot in taskLots)
            {
                // Select(action) starts every task in a lot, and lots are awaited one after
                // another, so no more than chunkSize actions run together. Reading task.Result
                // rethrows a fault wrapped in an AggregateException.
                var lot = await taskFactory.ContinueWhenAll(taskLot.Select(action).ToArray(), t => t.Select(task => task.Result)); 
                results.AddRange(lot);
                // The token is also checked here, after each whole lot has finished and its
                // results are stored.
                cancellationToken.ThrowIfCancellationRequested();
            }

            return results;            
        }

        public static async Task<TOutput> ExecuteWithCooldown<TOutput>(Func<CancellationToken, Task<TOutput>> task, CancellationToken token, int cooldown)
        {
            var started = DateTime.Now;
            var result = await task(token);

            // Elapsed time is counted in whole milliseconds. With a cooldown of 1000 and 300 ms of
            // work, the method waits 700 ms more, so the call lasts at least the cooldown.
            var processed = (int) (DateTime.Now - started).TotalMilliseconds;                        
            var delay = cooldown - processed;
            if (delay <= 0)
            {
                return result;
            }

            // If the token is cancelled during the wait, the delay throws and the computed result
            // is lost.
            await TaskEx.Delay(delay, token);
            return result;
        }
        
        public static async Task<IEnumerable<TOutput>> WhenAll<TInput, TOutput>(this IEnumerable<Task<TInput>> sourceTasks, Func<TInput, TOutput> func)
        {
            var tasks = sourceTasks.ToArray();
            switch (tasks.Length)
            {
                case 0:
                    return Enumerable.Empty<TOutput>();

                case 1:
                    // Awaiting the single task directly lets its own exception propagate
                    // unwrapped, unlike the multi-task path.
                    return new List<TOutput> { func(await tasks[0].ConfigureAwait(false)) };

                default:
                    return await WhenAllInternal(tasks, func);
            }
        }

        private static async Task<IEnumerable<TOutput>> WhenAllInternal<TInput, TOutput>(Task<TInput>[] sourceTasks, Func<TInput, TOutput> func)
        {
            // Waits for every task to finish, whether it faulted or not, before any exceptions are
            // inspected.
            var completedTasks = await Task.Factory.ContinueWhenAll(sourceTasks, tasks => tasks).ConfigureAwait(false);

            // Gathers the AggregateException of each faulted task, so all failures are reported,
            // nested inside one outer AggregateException.
            var aggregateExceptions = completedTasks.Select(task => task.Exception).Where(exception => exception != null).ToList();
            if (aggregateExceptions.Any())
            {
                throw new AggregateException(aggregateExceptions);
            }

            // The projection is lazy, so func runs again each time the returned sequence is
            // enumerated.
            return completedTasks.Select(task => func(task.Result));
        }

        public static Task<IEnumerable<TInput>> WhenAll<TInput>(this IEnumerable<Task<TInput>> sourceTasks)
        {
            return sourceTasks.WhenAll(input => input);
        }

        public static Task WhenAll(this IEnumerable<Task> sourceTasks)
        {
            var tasks = sourceTasks.ToArray();
            switch (tasks.Length)
            {
                case 0:
                    return TaskConstants.Completed;

                case 1:
                    // A lone task is returned as it is, so the caller sees its faults directly.
                    return tasks[0];

                default:
                    return WhenAllInternal(tasks);
            }
        }

        private static async Task WhenAllInternal(Task[] sourceTasks)
        {
            var aggregateExceptions = (await Task.Factory.ContinueWhenAll(sourceTasks, 
                completedTasks => completedTasks.Select(task => task.Exception).Where(exception => exception != null)).ConfigureAwait(false)).ToList();

            if (aggregateExceptions.Any())
            {
                throw new AggregateException(aggregateExceptions);
            }
        }

        public static async Task<MemoryStream> CopyToMemoryStreamAsync(this Stream sourceStream)
        {
            var targetStream = new MemoryStream();

            await sourceStream.CopyToAsync(targetStream);

            targetStream.Position = 0;
            return targetStream;
        }

        public static async Task<TValue> AddOrUpdateAsync<TKey, TValue>(this ConcurrentDictionary<TKey, TValue> dictionary, TKey key, Func<TKey, Task<TValue>> addValueFactory, Func<TKey, TValue, Task<TValue>> updateValueFactory)
        {
            // This is an optimistic retry loop. If another writer changes or adds the entry
            // between the read and the write, TryUpdate or TryAdd fails and the loop runs again,
            // so a factory may be called more than once per call.
            while (true)
            {
                TValue oldValue;

                if (dictionary.TryGetValue(key, out oldValue))
                {
                    var updatedValue = await updateValueFactory(key, oldValue);

                    if (dictionary.TryUpdate(key, updatedValue, oldValue))
                    {
                        return updatedValue;
                    }
                }
                else
                {
                    var newValue = await addValueFactory(key);

                    if (dictionary.TryAdd(key, newValue))
                    {
                        // Reads the stored value back by key after a successful add.
                        return dictionary[key];
                    }
                }
            }
        }

        /// <summary>
        /// The value is returned synchronously, through an async method.
        /// </summary>
        public static async Task<T> FromResult<T>(T value)
        {
            return value;
        }

        /// <summary>
        /// Add cancellation support for any slow task
        /// https://stackoverflow.com/questions/12565304/how-to-cancel-a-task-in-await
        /// </summary>
        public static Task<T> WithCancellation<T>(this Task<T> task, CancellationToken cancellationToken)
        {
            // tcs completes when the token fires. ContinueWhenAny then resolves on whichever
            // finishes first, the wrapped task or tcs.Task.
            var tcs = new TaskCompletionSource<bool>();
            using (var registration = cancellationToken.Register(s => ((TaskCompletionSource<bool>)s).TrySetResult(true), tcs))
            return Task.Factory.ContinueWhenAny(
                new Task[] { task, tcs.Task },
                t =>
                {
                    // The wrapped task won the race, so its result is returned, or its fault is
                    // rethrown through Result.
                    if (t == task)
                        return task.Result;

                    throw new OperationCanceledException(cancellationToken);
                },
                    cancellationToken);
        }

        public static Task WithCancellation(this Task task, CancellationToken cancellationToken)
        {
            // Works like the generic overload, for tasks that have no result.
            var tcs = new TaskCompletionSource<bool>();
            using (var registration = cancellationToken.Register(s => ((TaskCompletionSource<bool>)s).TrySetResult(true), tcs))
                return Task.Factory.ContinueWhenAny(
                    new[] {task, tcs.Task},
                    t =>
                    {
                        if (t != task)
                            throw new OperationCanceledException(cancellationToken);
                    },
                    cancellationToken);
        }
    }
}
