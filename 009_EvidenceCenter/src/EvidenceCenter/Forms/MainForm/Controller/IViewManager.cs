namespace EvidenceCenter.Forms.MainForm.Controller
{
    /// <summary>
    /// Manager of the main window's views. The acquisition-only application has none.
    /// </summary>
    internal interface IViewManager
    {
    }
}
