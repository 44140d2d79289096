/*
 * Immutable event data pairing an AbstractTask with an integer estimation; both are fixed at
 * construction and no range is checked.
 */
using System;
using System.Threading.Tasks;

namespace BradaLin.Utils
{
    public sealed class EstimationChangedEventArgs : EventArgs
    {
        public EstimationChangedEventArgs(AbstractTask task, int estimation)
        {
            Estimation = estimation;
            Task = task;
        }

        public int Estimation { get; }

        public AbstractTask Task { get; }
    }
}
