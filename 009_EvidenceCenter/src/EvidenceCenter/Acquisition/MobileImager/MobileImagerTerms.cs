/*
 * Composite format strings for the mobile imager's log messages; the X-suffixed ones expect one
 * argument for {0}, as in the worker's string.Format calls.
 */
namespace EvidenceCenter.Acquisition.MobileImager
{
    class MobileImagerTerms
    {
        public const string DeviceNotFoundX = "Device with serial number '{0}' not found. Backup is not created.";
        public const string ConnectingToDeviceX = "Connecting to device, serial number: '{0}' ...";
        public const string ConnectionToDeviceOK = "Connected to device";
        public const string BackupFileNameX = "Backup file name: {0}";
        public const string BytesWrittenX = "Bytes written: {0}";
    }
}
