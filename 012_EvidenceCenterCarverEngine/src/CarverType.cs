namespace EvidenceCenter.CarverEngine
{
    /// <summary>
    /// Selects which acquisition kind a carver applies to. Only the value is stored here.
    /// </summary>
    public enum CarverType
    {
        /// <summary>
        /// Appliedes to files in files systems on live system acquisition type
        /// </summary>
        Live,
        /// <summary>
        /// Applies to files in files systems on bypass/raw/image acquisition type
        /// </summary>
        Device,
        /// <summary>
        /// Applies to unrecognized custom file system files
        /// </summary>
        Custom,
        /// <summary>
        /// Appliedes to files in files systems on mobile device acquisition type
        /// </summary>
        MobileDevice,
        /// <summary>
        /// Appliedes to files in files systems on live system of mobile device acquisition type.
        /// </summary>
        MobileLive
    }
}
