/*
 * Phases a run reports, declared from Initialized through listing and download stages to Done and
 * Error; values count up from zero.
 */
namespace BradaLin.Utils
{
    public enum Status
    {
        Initialized,
        Authenticating,
        DownloadingMetaInformation,
        ListingFiles,
        DownloadingFiles,
        DownloadingAccountInfo,
        DownloadingGeolocationData,
        DownloadingCalendar,
        ListingEmails,
        DownloadingEmails,
        Done,
        Error
    }
}
