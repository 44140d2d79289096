using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Fennetor.IO
{
    /// <summary>
    /// The exception that is thrown when an I/O error occurs.
    /// </summary>
    /// <filterpriority>2</filterpriority>
    public class IOException : SystemException
    {
        #region Construction

        /// <summary>
        /// This type derives from SystemException, not System.IO.IOException, so handlers for the
        /// framework type do not catch it.
        /// </summary>
        public IOException()
        {
        }

        /// <summary>
        /// Creates the exception with the given message
        /// </summary>
        /// <param name="message">Message to show</param>
        public IOException(string message)
            : base(message)
        {
        }

        protected IOException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public IOException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Only the message and inner exception carry over, not the wrapped exception.
        /// </summary>
        public IOException(System.IO.IOException e)
            : base(e.Message, e.InnerException)
        {
        }

        #endregion
    }
}
