/*
 * Folds per-item outcomes into one TaskStatus: SuccessItem and FailureOccurred set sticky flags
 * until Reset clears both.
 */
namespace BradaLin.Utils
{
    public sealed class TaskStatusAccumulator
    {
        private bool someItemsSucceeded;
        private bool failureOccurred;

        public void Reset()
        {
            someItemsSucceeded = false;
            failureOccurred = false;
        }

        public void SuccessItem()
        {
            someItemsSucceeded = true;
        }

        public void FailureOccurred()
        {
            failureOccurred = true;
        }

        /// <summary>
        /// Any failure yields Errors if some item succeeded, otherwise Failure; with no failure,
        /// even with no items at all, the result is Success.
        /// </summary>
        public TaskStatus Status
        {
            get
            {
                if (failureOccurred)
                {
                    if (someItemsSucceeded)
                        return TaskStatus.Errors;
                    return TaskStatus.Failure;
                }
                return TaskStatus.Success;
            }
        }
    }
}
