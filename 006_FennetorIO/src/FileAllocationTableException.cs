/*
 * Exception that carries only a message and an optional inner exception; the protected
 * SerializationInfo constructor lets serialized instances be rebuilt.
 */
using System;
using System.Runtime.Serialization;

namespace Fennetor.IO
{
    [Serializable]
    public class FileAllocationTableException : Exception
    {
        public FileAllocationTableException()
        {
        }

        public FileAllocationTableException(string message) : base(message)
        {
        }

        public FileAllocationTableException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Needed for deserialization of this [Serializable] type; it restores the message and
        /// inner exception through the base class.
        /// </summary>
        protected FileAllocationTableException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
