/*
 * Declares an empty sealed class whose parameterless constructor does nothing.
 */
#region

using BradaLin;
using BradaLin.Google;
using EvidenceCenter.Base.Db;
using EvidenceCenter.Forms;
using EvidenceCenter.Forms.Acquisition;
using EvidenceCenter.Base;

#endregion

internal sealed class ExportHistoryTask
{
        public ExportHistoryTask()
        {}
}
