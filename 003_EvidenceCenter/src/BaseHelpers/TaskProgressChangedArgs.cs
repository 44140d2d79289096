/*
 * Progress event arguments that also carry the reporting task, so one TaskProgressChanged
 * subscriber can tell tasks apart.
 */
namespace BaseHelpers
{
    public class TaskProgressChangedArgs : ProgressChangedArgs
    {
        public Task Task { get; private set; }

        public TaskProgressChangedArgs(Task task, ProgressChangeStateType changeType, int percents, string displayName, string key, object data)
            : base(changeType, percents, displayName, key, data)
        {
            Task = task;
        }
    }
}
