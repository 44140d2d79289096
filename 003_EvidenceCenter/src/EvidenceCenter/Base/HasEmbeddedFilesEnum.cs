/*
 * Yes or no flag for whether an item has embedded files.
 */
namespace EvidenceCenter.Base
{
    /// <summary>
    /// Yes is 0, so an unset value reads as Yes.
    /// </summary>
    public enum HasEmbeddedFilesEnum
    {
        Yes,
        No
    }
}
