/*
 * Event data carrying the new Status value, fixed at construction.
 */
using System;

namespace BradaLin.Utils
{
    public sealed class StatusChangedEventArgs : EventArgs
    {
        public StatusChangedEventArgs(Status status)
        {
            Status = status;
        }

        public Status Status  { get; }
    }
}
