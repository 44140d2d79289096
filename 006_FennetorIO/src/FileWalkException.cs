/*
 * Exception that carries only a message and an optional inner exception; the protected
 * SerializationInfo constructor lets serialized instances be rebuilt.
 */
using System;
using System.Runtime.Serialization;

namespace Fennetor.IO
{
    [Serializable]
    public class FileWalkException : Exception
    {
        public FileWalkException()
        {
        }

        public FileWalkException(string message) : base(message)
        {
        }

        public FileWalkException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Needed for deserialization of this [Serializable] type; it restores state through the
        /// base class.
        /// </summary>
        protected FileWalkException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
