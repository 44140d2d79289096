/*
 * An exception type that can carry the path of a log file and a flag saying whether the error is
 * to be shown to the user. The log file is set only through the three-argument constructor.
 * VisibleToTheUser can be changed at any time after construction.
 */
namespace EvidenceCenter.Base.Exceptions
{
    using System;
    using System.Runtime.Serialization;
    using System.Security.Permissions;

    [Serializable]
    public class RecoverableException : Exception, ISerializable
    {
        private string logFile;

        /// <summary>
        /// Starts as true whichever constructor is used, since none of them sets it.
        /// </summary>
        private bool visibleToTheUser = true;

        public RecoverableException()
        {
        }

        public RecoverableException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// The only constructor that sets logFile. With any other constructor, LogFile returns
        /// null.
        /// </summary>
        public RecoverableException(string message, string logFile, Exception innerException) : base(message, innerException)
        {
            this.logFile = logFile;
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public RecoverableException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public RecoverableException(string errorComponentName)
        {
        }

        public string LogFile
        {
            get
            {
                return this.logFile;
            }
        }

        public bool VisibleToTheUser
        {
            get
            {
                return this.visibleToTheUser;
            }

            set
            {
                this.visibleToTheUser = value;
            }
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }
    }
}
