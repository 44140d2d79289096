namespace EvidenceCenter.Acquisition.CloudImager
{
    /// <summary>
    /// Options of a cloud acquisition: what to download and where to save it.
    /// </summary>
    public class CloudImagerOptions : BaseOptions
    {
        public CloudImagerOptions()
        {
        }

        public CloudImagerOptions(bool isDefault) : base(isDefault)
        {
        }

        public string TargetFolder { get; set; }

        public DownloaderSettings DownloaderSettings { get; set; } = new DownloaderSettings();
    }
}
