namespace EvidenceCenter.Forms.Acquisition
{
    /// <summary>
    /// Source the acquisition wizard acquires, chosen on its first page.
    /// </summary>
    public enum AcquisitionType
    {
        Disk,
        Mobile,
        Cloud
    }
}
