/*
 * A sealed exception type offering the usual constructor set, marked serializable so its instances
 * can be serialized and restored.
 */
using System;
using System.Runtime.Serialization;

namespace BradaLin.Utils
{
    [Serializable]
    public sealed class InternalErrorException : Exception
    {
        public InternalErrorException()
        {
        }

        public InternalErrorException(string message) : base(message)
        {
        }

        public InternalErrorException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// The runtime calls this when deserializing; being private is enough because the class is
        /// sealed.
        /// </summary>
        InternalErrorException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
