using ElsaTia;

namespace EvidenceCenter.Acquisition.MobileImager
{
    public enum AcquisitionResultStatus
    {
        Success,
        WithErrors,
        Failure
    }

    /// <summary>
    /// What a device acquisition produced: the image manifest to save (none for an ADB backup,
    /// whose .ab file is the result itself) and how the acquisition ended.
    /// </summary>
    public class AcquisitionResult
    {
        /// <summary>
        /// Nothing acquired.
        /// </summary>
        public static readonly AcquisitionResult Failure = new AcquisitionResult(null, AcquisitionResultStatus.Failure);

        public AcquisitionResult(WelrafenImage image, AcquisitionResultStatus status)
        {
            Image = image;
            Status = status;
        }

        public WelrafenImage Image { get; }

        public AcquisitionResultStatus Status { get; }
    }
}
