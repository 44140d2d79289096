namespace Fennetor.IO
{
    /// <summary>
    /// The exception that is thrown when part of a file or directory cannot be found.
    /// </summary>
    public class DirectoryNotFoundException : System.IO.DirectoryNotFoundException
    {
        #region Construction

        public DirectoryNotFoundException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Only the message and inner exception are copied, as in FileNotFoundException.
        /// </summary>
        public DirectoryNotFoundException(System.IO.DirectoryNotFoundException e)
            : base(e.Message, e.InnerException)
        {
        }

        #endregion
    }
}
