/*
 * Event data carrying an untyped results object that receivers must cast to its actual type.
 */
using System;

namespace BradaLin.Utils
{
    public sealed class PreliminaryResultsReadyEventArgs : EventArgs
    {
        public PreliminaryResultsReadyEventArgs(object results)
        {
            Results = results;
        }

        public object Results { get; }
    }
}
