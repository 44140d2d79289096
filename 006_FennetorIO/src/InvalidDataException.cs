using System;
using System.Security.Permissions;

namespace Fennetor.IO
{
    /// <summary>
    /// Exception throws in case when read or write operation has not be completed
    /// Because of negative result
    /// </summary>
    [Serializable]
    public sealed class InvalidDataException : SystemException
    {
        /// <summary>
        /// Derives from SystemException, so a catch for System.IO.InvalidDataException does not
        /// catch this type.
        /// </summary>
        public InvalidDataException()
        {
        }

        /// <summary>
        /// Creates the exception with the given message
        /// </summary>
        /// <param name="message">Message to append</param>
        public InvalidDataException(string message)
            : base(message)
        {
            
        }

        public InvalidDataException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
