namespace EvidenceCenter.Acquisition.DiskImager
{
    /// <summary>
    /// Hashes computed over the acquired data.
    /// </summary>
    public enum HashAlgorithmType
    {
        None = 0,
        Md5 = 1,
        Sha1 = 2,
        Md5AndSha1 = 3
    }
}
