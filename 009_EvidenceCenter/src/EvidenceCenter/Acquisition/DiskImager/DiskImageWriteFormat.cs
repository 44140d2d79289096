namespace EvidenceCenter.Acquisition.DiskImager
{
    /// <summary>
    /// Output format of a disk image. DD is another name for Raw.
    /// </summary>
    public enum DiskImageWriteFormat
    {
        /// <summary>
        /// Raw image, split parts named .001, .002, ...
        /// </summary>
        Raw = 0,

        /// <summary>
        /// Same as Raw
        /// </summary>
        DD = Raw,

        /// <summary>
        /// EnCase image, segments named .E01, .E02, ...
        /// </summary>
        E01 = 1
    }
}
