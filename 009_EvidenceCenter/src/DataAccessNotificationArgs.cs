using System;

// ReSharper disable once CheckNamespace

/// <summary>
///     A set of arguments to be passed to methods that carries out long asynchronous operations requiring to be informed
///     about their progress
/// </summary>
public sealed class DataAccessNotificationArgs<T>
{
    /// <summary>
    /// The notifier and handlers are stored as given; none are checked for null.
    /// </summary>
    public DataAccessNotificationArgs(ILongOperationNotifier notifier, Action startedHandler,
        Action<T> completedHandler)
    {
        LongOperationNotifier = notifier;
        StartedHandler = startedHandler;
        CompletedHandler = completedHandler;
    }

    /// <summary>
    ///     Converts object-notification in to an intended notification
    /// </summary>
    public DataAccessNotificationArgs(DataAccessNotificationArgs<object> another)
    {
        LongOperationNotifier = another.LongOperationNotifier;
        StartedHandler = another.StartedHandler;
        // The object result is cast to T on each completion call, so a wrong result type fails
        // then, not when this wrapper is built.
        CompletedHandler = result => another.CompletedHandler(result);
    }

    /// <summary>
    ///     Long operation Notifier should be passed to <see cref="ILongOperationNotifier" /> operation
    /// </summary>
    public ILongOperationNotifier LongOperationNotifier
    {
        get;
        private set;
    }

    /// <summary>
    ///     Function that handles started event
    /// </summary>
    public Action StartedHandler
    {
        get;
        private set;
    }

    /// <summary>
    ///     Function that handles complete event
    /// </summary>
    public Action<T> CompletedHandler
    {
        get;
        private set;
    }
}
