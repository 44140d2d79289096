/*
 * Exception that carries only a message and an optional inner exception; the protected
 * SerializationInfo constructor lets serialized instances be rebuilt.
 */
using System;
using System.Runtime.Serialization;

namespace Fennetor.IO
{
    [Serializable]
    public class FileAlreadyExistException : Exception
    {
        public FileAlreadyExistException()
        {
        }

        public FileAlreadyExistException(string message) : base(message)
        {
        }

        public FileAlreadyExistException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Needed for deserialization of this [Serializable] type; it restores the message and
        /// inner exception through the base class.
        /// </summary>
        protected FileAlreadyExistException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
