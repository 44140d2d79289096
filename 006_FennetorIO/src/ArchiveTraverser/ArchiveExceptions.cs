/*
 * Defines three internal exception types that carry only a message and add nothing else to their
 * base classes.
 */
using System;

namespace ArchiveTraverser
{
    internal sealed class EncryptedArchiveException : Exception
    {
        #region Constructors

        public EncryptedArchiveException(string message) : base(message)
        {

        }

        #endregion
    }

    internal sealed class EntryNotFoundException : Exception
    {
        #region Constructors

        public EntryNotFoundException(string message) : base(message)
        {

        }

        #endregion
    }

    internal sealed class NotValidArchiveException : ArgumentException
    {
        #region Constructors

        /// <summary>
        /// Every message gets the list of accepted formats appended, and deriving from
        /// ArgumentException lets callers catch it along with other argument errors.
        /// </summary>
        public NotValidArchiveException(string message)
            : base(message + ", must be a rar/zip/tar/gz/7z archive")
        {

        }

        #endregion
    }
}
