/*
 * Holds the outcome of one task run: final state, result value, errors and the task itself, all
 * read-only after construction. The second constructor records a Fault with one exception and no
 * value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EvidenceCenter.Base;

namespace BaseHelpers
{
    public class TaskResult
    {
        List<Exception> _errors = new List<Exception>();

        public TaskState State { get; private set; }
        public object Result { get; private set; }
        public Task Task { get; private set; }
        public IEnumerable<Exception> Errors
        {
            get
            {
                return _errors;
            }
        }

        public TaskResult(TaskState state, object taskResultValue, IEnumerable<Exception> errors, Task task)
        {
            State = state;
            Result = taskResultValue;
            // The errors are copied into a new list, so later changes to the source do not show
            // here; null errors throw ArgumentNullException.
            _errors = new List<Exception>(errors);
            Task = task;

        }

        public TaskResult(Exception ex, Task task)
            : this(TaskState.Fault, null, new[] { ex }, task)
        {
        }
    }

}
