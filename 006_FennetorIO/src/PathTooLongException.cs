using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Fennetor.IO
{
    ///<summary>
    ///The exception that is thrown when a path or file name is longer than the system-defined maximum length.
    ///</summary>
    ///<filterpriority>2</filterpriority>
    public class PathTooLongException : IOException
    {
        /// <summary>
        /// Derives from this library's IOException, which is not a System.IO exception, so
        /// framework PathTooLongException handlers do not catch it.
        /// </summary>
        public PathTooLongException()
        {
        }

        /// <summary>
        /// Overrided ctor
        /// </summary>
        /// <param name="message">Message to append</param>
        public PathTooLongException(string message)
            : base(message)
        {
            
        }

        /// <summary>
        /// Keeps the framework exception's message and inner exception, not the exception itself.
        /// </summary>
        public PathTooLongException(System.IO.PathTooLongException e)
            : this(e.Message, e.InnerException)
        {
        }

        protected PathTooLongException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public PathTooLongException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
