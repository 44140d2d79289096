/*
 * Event data carrying a validity flag, which is true when the constructor gets no argument.
 */
using System;

namespace EvidenceCenter.Forms.Acquisition
{
    public class ValidationStateChangedArgs : EventArgs
    {
        public ValidationStateChangedArgs(bool isValid = true)
        {
            IsValid = isValid;
        }

        public bool IsValid { get; set; }
    }
}
