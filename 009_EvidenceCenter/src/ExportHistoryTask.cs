#region

using BradaLin;
using BradaLin.Google;
using EvidenceCenter.Base.Db;
using EvidenceCenter.Forms;
using EvidenceCenter.Forms.Acquisition;
using EvidenceCenter.Forms.Controllers;
using EvidenceCenter.Forms.MainForm;
using EvidenceCenter.Models;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Task;

#endregion

/// <summary>
/// Empty placeholder; constructing it has no effect.
/// </summary>
internal sealed class ExportHistoryTask
{
        public ExportHistoryTask()
        {}
}
