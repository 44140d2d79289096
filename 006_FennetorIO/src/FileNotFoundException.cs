namespace Fennetor.IO
{
    /// <summary>
    /// The exception that is thrown when an attempt to access a file that does not
    /// exist on disk fails.
    /// </summary>
    public class FileNotFoundException : System.IO.FileNotFoundException
    {
        #region Construction

        public FileNotFoundException()
        {
        }

        public FileNotFoundException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Only the message and inner exception are copied; the wrapped exception itself is not
        /// kept as the inner one.
        /// </summary>
        public FileNotFoundException(System.IO.FileNotFoundException e)
            : base(e.Message, e.InnerException)
        {
        }

        #endregion
    }
}
