namespace EvidenceCenter.Properties
{
    using System.Resources;

    internal partial class Terms
    {
        internal static string FilePathFilterName
        {
            get
            {
                return ResourceManager.GetString("FilePathFilterName", resourceCulture);
            }
        }

        internal static string Files
        {
            get
            {
                return ResourceManager.GetString("Files", resourceCulture);
            }
        }

        internal static string FilesCount
        {
            get
            {
                return ResourceManager.GetString("FilesCount", resourceCulture);
            }
        }

        internal static string FileSize
        {
            get
            {
                return ResourceManager.GetString("FileSize", resourceCulture);
            }
        }

        internal static string FileSizeInBytesProperty
        {
            get
            {
                return ResourceManager.GetString("FileSizeInBytesProperty", resourceCulture);
            }
        }

        internal static string FileSizeRangeFilterName
        {
            get
            {
                return ResourceManager.GetString("FileSizeRangeFilterName", resourceCulture);
            }
        }

        internal static string FileSourceProperty
        {
            get
            {
                return ResourceManager.GetString("FileSourceProperty", resourceCulture);
            }
        }

        internal static string FilesWithExtensionsXFound
        {
            get
            {
                return ResourceManager.GetString("FilesWithExtensionsXFound", resourceCulture);
            }
        }

        internal static string FileSystem
        {
            get
            {
                return ResourceManager.GetString("FileSystem", resourceCulture);
            }
        }

        internal static string FileSystemList
        {
            get
            {
                return ResourceManager.GetString("FileSystemList", resourceCulture);
            }
        }

        internal static string FileSystemWasFoundAtDiskImage1
        {
            get
            {
                return ResourceManager.GetString("FileSystemWasFoundAtDiskImage1", resourceCulture);
            }
        }

        internal static string FileTransfer
        {
            get
            {
                return ResourceManager.GetString("FileTransfer", resourceCulture);
            }
        }

        internal static string FileTransferList
        {
            get
            {
                return ResourceManager.GetString("FileTransferList", resourceCulture);
            }
        }

        internal static string FileTransfers
        {
            get
            {
                return ResourceManager.GetString("FileTransfers", resourceCulture);
            }
        }

        internal static string FileType
        {
            get
            {
                return ResourceManager.GetString("FileType", resourceCulture);
            }
        }

        internal static string FileTypeFilterName
        {
            get
            {
                return ResourceManager.GetString("FileTypeFilterName", resourceCulture);
            }
        }

        internal static string FileXDoesNotExist
        {
            get
            {
                return ResourceManager.GetString("FileXDoesNotExist", resourceCulture);
            }
        }

        internal static string FileXDoesNotExistOrAccessForbidden
        {
            get
            {
                return ResourceManager.GetString("FileXDoesNotExistOrAccessForbidden", resourceCulture);
            }
        }

        internal static string FilterCategoryAnalysisResults
        {
            get
            {
                return ResourceManager.GetString("FilterCategoryAnalysisResults", resourceCulture);
            }
        }

        internal static string FilterCorruptedDocuments
        {
            get
            {
                return ResourceManager.GetString("FilterCorruptedDocuments", resourceCulture);
            }
        }

        internal static string FilterCriteriaGridColumnCount
        {
            get
            {
                return ResourceManager.GetString("FilterCriteriaGridColumnCount", resourceCulture);
            }
        }

        internal static string FilterCriteriaGridColumnDataSourcePath
        {
            get
            {
                return ResourceManager.GetString("FilterCriteriaGridColumnDataSourcePath", resourceCulture);
            }
        }

        internal static string FilterCriteriaGridColumnProfilePath
        {
            get
            {
                return ResourceManager.GetString("FilterCriteriaGridColumnProfilePath", resourceCulture);
            }
        }

        internal static string FilterCriteriaGridColumnProfileType
        {
            get
            {
                return ResourceManager.GetString("FilterCriteriaGridColumnProfileType", resourceCulture);
            }
        }

        internal static string FilterHasGeoMetadata
        {
            get
            {
                return ResourceManager.GetString("FilterHasGeoMetadata", resourceCulture);
            }
        }

        internal static string FilterHasMetadata
        {
            get
            {
                return ResourceManager.GetString("FilterHasMetadata", resourceCulture);
            }
        }

        internal static string FilterImagesWithFaces
        {
            get
            {
                return ResourceManager.GetString("FilterImagesWithFaces", resourceCulture);
            }
        }

        internal static string FilterImagesWithText
        {
            get
            {
                return ResourceManager.GetString("FilterImagesWithText", resourceCulture);
            }
        }

        internal static string FilteringApplied
        {
            get
            {
                return ResourceManager.GetString("FilteringApplied", resourceCulture);
            }
        }

        internal static string FilterInvalidDocuments
        {
            get
            {
                return ResourceManager.GetString("FilterInvalidDocuments", resourceCulture);
            }
        }

        internal static string FilterLargeImages
        {
            get
            {
                return ResourceManager.GetString("FilterLargeImages", resourceCulture);
            }
        }

        internal static string FilterNotProcessedDocuments
        {
            get
            {
                return ResourceManager.GetString("FilterNotProcessedDocuments", resourceCulture);
            }
        }

        internal static string FilterPornImages
        {
            get
            {
                return ResourceManager.GetString("FilterPornImages", resourceCulture);
            }
        }

        internal static string Filters
        {
            get
            {
                return ResourceManager.GetString("Filters", resourceCulture);
            }
        }

        internal static string FilterStateString
        {
            get
            {
                return ResourceManager.GetString("FilterStateString", resourceCulture);
            }
        }

        internal static string FilterValidDocuments
        {
            get
            {
                return ResourceManager.GetString("FilterValidDocuments", resourceCulture);
            }
        }

        internal static string Finish
        {
            get
            {
                return ResourceManager.GetString("Finish", resourceCulture);
            }
        }

        internal static string FinishedProcessOfSettingPassword
        {
            get
            {
                return ResourceManager.GetString("FinishedProcessOfSettingPassword", resourceCulture);
            }
        }

        internal static string FirstCommunicationTime
        {
            get
            {
                return ResourceManager.GetString("FirstCommunicationTime", resourceCulture);
            }
        }

        internal static string FirstInstallTimeUtc
        {
            get
            {
                return ResourceManager.GetString("FirstInstallTimeUtc", resourceCulture);
            }
        }

        internal static string FirstName
        {
            get
            {
                return ResourceManager.GetString("FirstName", resourceCulture);
            }
        }

        internal static string FirstNameDescription
        {
            get
            {
                return ResourceManager.GetString("FirstNameDescription", resourceCulture);
            }
        }

        internal static string FirstNameFilterName
        {
            get
            {
                return ResourceManager.GetString("FirstNameFilterName", resourceCulture);
            }
        }

        internal static string FirstPersonInTheListOfReceivers
        {
            get
            {
                return ResourceManager.GetString("FirstPersonInTheListOfReceivers", resourceCulture);
            }
        }

        internal static string FirstSearchResultsAreShown
        {
            get
            {
                return ResourceManager.GetString("FirstSearchResultsAreShown", resourceCulture);
            }
        }

        internal static string FirstVisitTime
        {
            get
            {
                return ResourceManager.GetString("FirstVisitTime", resourceCulture);
            }
        }

        internal static string FirstVisitTimeLocal
        {
            get
            {
                return ResourceManager.GetString("FirstVisitTimeLocal", resourceCulture);
            }
        }

        internal static string FirstVisitTimeUtc
        {
            get
            {
                return ResourceManager.GetString("FirstVisitTimeUtc", resourceCulture);
            }
        }

        internal static string FixedDeviceType
        {
            get
            {
                return ResourceManager.GetString("FixedDeviceType", resourceCulture);
            }
        }

        internal static string FixedDrive
        {
            get
            {
                return ResourceManager.GetString("FixedDrive", resourceCulture);
            }
        }

        internal static string FlashEnergyProperty
        {
            get
            {
                return ResourceManager.GetString("FlashEnergyProperty", resourceCulture);
            }
        }

        internal static string FlashpixVersionProperty
        {
            get
            {
                return ResourceManager.GetString("FlashpixVersionProperty", resourceCulture);
            }
        }

        internal static string FlashProperty
        {
            get
            {
                return ResourceManager.GetString("FlashProperty", resourceCulture);
            }
        }

        internal static string FNumberProperty
        {
            get
            {
                return ResourceManager.GetString("FNumberProperty", resourceCulture);
            }
        }

        internal static string FocalLengthIn35mmFilmProperty
        {
            get
            {
                return ResourceManager.GetString("FocalLengthIn35mmFilmProperty", resourceCulture);
            }
        }

        internal static string FocalLengthProperty
        {
            get
            {
                return ResourceManager.GetString("FocalLengthProperty", resourceCulture);
            }
        }

        internal static string FocalPlaneResolutionUnitProperty
        {
            get
            {
                return ResourceManager.GetString("FocalPlaneResolutionUnitProperty", resourceCulture);
            }
        }

        internal static string FocalPlaneXResolutionProperty
        {
            get
            {
                return ResourceManager.GetString("FocalPlaneXResolutionProperty", resourceCulture);
            }
        }

        internal static string FocalPlaneYResolutionProperty
        {
            get
            {
                return ResourceManager.GetString("FocalPlaneYResolutionProperty", resourceCulture);
            }
        }

        internal static string Folder
        {
            get
            {
                return ResourceManager.GetString("Folder", resourceCulture);
            }
        }

        internal static string FolderContainsFile
        {
            get
            {
                return ResourceManager.GetString("FolderContainsFile", resourceCulture);
            }
        }

        internal static string FolderCountEstimation
        {
            get
            {
                return ResourceManager.GetString("FolderCountEstimation", resourceCulture);
            }
        }

        internal static string FolderId
        {
            get
            {
                return ResourceManager.GetString("FolderId", resourceCulture);
            }
        }

        internal static string FolderName
        {
            get
            {
                return ResourceManager.GetString("FolderName", resourceCulture);
            }
        }

        internal static string FolderNotFound
        {
            get
            {
                return ResourceManager.GetString("FolderNotFound", resourceCulture);
            }
        }

        internal static string FolderOfTheMail
        {
            get
            {
                return ResourceManager.GetString("FolderOfTheMail", resourceCulture);
            }
        }

        internal static string Folders
        {
            get
            {
                return ResourceManager.GetString("Folders", resourceCulture);
            }
        }

        internal static string FoldersCount
        {
            get
            {
                return ResourceManager.GetString("FoldersCount", resourceCulture);
            }
        }

        internal static string FolderWithReportNotFound
        {
            get
            {
                return ResourceManager.GetString("FolderWithReportNotFound", resourceCulture);
            }
        }

        internal static string FollowersCount
        {
            get
            {
                return ResourceManager.GetString("FollowersCount", resourceCulture);
            }
        }

        internal static string Following
        {
            get
            {
                return ResourceManager.GetString("Following", resourceCulture);
            }
        }

        internal static string FontDescription
        {
            get
            {
                return ResourceManager.GetString("FontDescription", resourceCulture);
            }
        }

        internal static string ForgedPictures
        {
            get
            {
                return ResourceManager.GetString("ForgedPictures", resourceCulture);
            }
        }

        internal static string Forgery
        {
            get
            {
                return ResourceManager.GetString("Forgery", resourceCulture);
            }
        }

        internal static string ForgeryAnalysisWarning
        {
            get
            {
                return ResourceManager.GetString("ForgeryAnalysisWarning", resourceCulture);
            }
        }

        internal static string ForgeryDetectorOperationName
        {
            get
            {
                return ResourceManager.GetString("ForgeryDetectorOperationName", resourceCulture);
            }
        }

        internal static string ForgeryReport
        {
            get
            {
                return ResourceManager.GetString("ForgeryReport", resourceCulture);
            }
        }

        internal static string FormValue
        {
            get
            {
                return ResourceManager.GetString("FormValue", resourceCulture);
            }
        }

        internal static string FormValueFilterName
        {
            get
            {
                return ResourceManager.GetString("FormValueFilterName", resourceCulture);
            }
        }

        internal static string FormValueFormatString
        {
            get
            {
                return ResourceManager.GetString("FormValueFormatString", resourceCulture);
            }
        }

        internal static string FormValueList
        {
            get
            {
                return ResourceManager.GetString("FormValueList", resourceCulture);
            }
        }

        internal static string FormValues
        {
            get
            {
                return ResourceManager.GetString("FormValues", resourceCulture);
            }
        }

        internal static string ForWhichContactsToGenerateReport
        {
            get
            {
                return ResourceManager.GetString("ForWhichContactsToGenerateReport", resourceCulture);
            }
        }

        internal static string FoundCloudFiles
        {
            get
            {
                return ResourceManager.GetString("FoundCloudFiles", resourceCulture);
            }
        }

        internal static string FoundDocumentsNode
        {
            get
            {
                return ResourceManager.GetString("FoundDocumentsNode", resourceCulture);
            }
        }

        internal static string FoundEncryptedFilesNode
        {
            get
            {
                return ResourceManager.GetString("FoundEncryptedFilesNode", resourceCulture);
            }
        }

        internal static string FoundImagesNode
        {
            get
            {
                return ResourceManager.GetString("FoundImagesNode", resourceCulture);
            }
        }

        internal static string FoundIMs
        {
            get
            {
                return ResourceManager.GetString("FoundIMs", resourceCulture);
            }
        }

        internal static string FoundItemsX
        {
            get
            {
                return ResourceManager.GetString("FoundItemsX", resourceCulture);
            }
        }

        internal static string FoundItemType
        {
            get
            {
                return ResourceManager.GetString("FoundItemType", resourceCulture);
            }
        }

        internal static string FoundLinks
        {
            get
            {
                return ResourceManager.GetString("FoundLinks", resourceCulture);
            }
        }

        internal static string FoundSystemEventLogs
        {
            get
            {
                return ResourceManager.GetString("FoundSystemEventLogs", resourceCulture);
            }
        }

        internal static string FoundSystemEvents
        {
            get
            {
                return ResourceManager.GetString("FoundSystemEvents", resourceCulture);
            }
        }

        internal static string FoundVideosNode
        {
            get
            {
                return ResourceManager.GetString("FoundVideosNode", resourceCulture);
            }
        }

        internal static string FramesPerSecond0
        {
            get
            {
                return ResourceManager.GetString("FramesPerSecond0", resourceCulture);
            }
        }

        internal static string FreeSpace
        {
            get
            {
                return ResourceManager.GetString("FreeSpace", resourceCulture);
            }
        }

        internal static string FriendsCount
        {
            get
            {
                return ResourceManager.GetString("FriendsCount", resourceCulture);
            }
        }

        internal static string From
        {
            get
            {
                return ResourceManager.GetString("From", resourceCulture);
            }
        }

        internal static string FromGender
        {
            get
            {
                return ResourceManager.GetString("FromGender", resourceCulture);
            }
        }

        internal static string FromNick
        {
            get
            {
                return ResourceManager.GetString("FromNick", resourceCulture);
            }
        }

        internal static string FromUinFilterName
        {
            get
            {
                return ResourceManager.GetString("FromUinFilterName", resourceCulture);
            }
        }

        internal static string FTPAddress
        {
            get
            {
                return ResourceManager.GetString("FTPAddress", resourceCulture);
            }
        }

        internal static string FullArtifactsLengthInBytes
        {
            get
            {
                return ResourceManager.GetString("FullArtifactsLengthInBytes", resourceCulture);
            }
        }

        internal static string GainControlProperty
        {
            get
            {
                return ResourceManager.GetString("GainControlProperty", resourceCulture);
            }
        }

        internal static string GatheringData
        {
            get
            {
                return ResourceManager.GetString("GatheringData", resourceCulture);
            }
        }

        internal static string Gender
        {
            get
            {
                return ResourceManager.GetString("Gender", resourceCulture);
            }
        }

        internal static string General
        {
            get
            {
                return ResourceManager.GetString("General", resourceCulture);
            }
        }

        internal static string GeneratedAt
        {
            get
            {
                return ResourceManager.GetString("GeneratedAt", resourceCulture);
            }
        }

        internal static string GeneratedBy
        {
            get
            {
                return ResourceManager.GetString("GeneratedBy", resourceCulture);
            }
        }

        internal static string Generator
        {
            get
            {
                return ResourceManager.GetString("Generator", resourceCulture);
            }
        }

        internal static string GeneratorProperty
        {
            get
            {
                return ResourceManager.GetString("GeneratorProperty", resourceCulture);
            }
        }

        internal static string Geo
        {
            get
            {
                return ResourceManager.GetString("Geo", resourceCulture);
            }
        }

        internal static string GeoBookmarks
        {
            get
            {
                return ResourceManager.GetString("GeoBookmarks", resourceCulture);
            }
        }

        internal static string GeoDataFilterName
        {
            get
            {
                return ResourceManager.GetString("GeoDataFilterName", resourceCulture);
            }
        }

        internal static string GeolocationArtifactNote
        {
            get
            {
                return ResourceManager.GetString("GeolocationArtifactNote", resourceCulture);
            }
        }

        internal static string GeolocationData
        {
            get
            {
                return ResourceManager.GetString("GeolocationData", resourceCulture);
            }
        }

        internal static string GeolocationDataItemList
        {
            get
            {
                return ResourceManager.GetString("GeolocationDataItemList", resourceCulture);
            }
        }

        internal static string GeoMessages
        {
            get
            {
                return ResourceManager.GetString("GeoMessages", resourceCulture);
            }
        }

        internal static string GeoPictures
        {
            get
            {
                return ResourceManager.GetString("GeoPictures", resourceCulture);
            }
        }

        internal static string GeoSearch
        {
            get
            {
                return ResourceManager.GetString("GeoSearch", resourceCulture);
            }
        }

        internal static string GeoURLs
        {
            get
            {
                return ResourceManager.GetString("GeoURLs", resourceCulture);
            }
        }

        internal static string Gigabytes
        {
            get
            {
                return ResourceManager.GetString("Gigabytes", resourceCulture);
            }
        }

        internal static string Gigatribe
        {
            get
            {
                return ResourceManager.GetString("Gigatribe", resourceCulture);
            }
        }

        internal static string GmailOfflineAllMail
        {
            get
            {
                return ResourceManager.GetString("GmailOfflineAllMail", resourceCulture);
            }
        }

        internal static string GmailOfflineChats
        {
            get
            {
                return ResourceManager.GetString("GmailOfflineChats", resourceCulture);
            }
        }

        internal static string GmailOfflineCircles
        {
            get
            {
                return ResourceManager.GetString("GmailOfflineCircles", resourceCulture);
            }
        }

        internal static string GmailOfflineDrafts
        {
            get
            {
                return ResourceManager.GetString("GmailOfflineDrafts", resourceCulture);
            }
        }

        internal static string GmailOfflineGroup
        {
            get
            {
                return ResourceManager.GetString("GmailOfflineGroup", resourceCulture);
            }
        }

        internal static string GmailOfflineImportant
        {
            get
            {
                return ResourceManager.GetString("GmailOfflineImportant", resourceCulture);
            }
        }

        internal static string GmailOfflineInbox
        {
            get
            {
                return ResourceManager.GetString("GmailOfflineInbox", resourceCulture);
            }
        }

        internal static string GmailOfflineMuted
        {
            get
            {
                return ResourceManager.GetString("GmailOfflineMuted", resourceCulture);
            }
        }

        internal static string GmailOfflineNewsletter
        {
            get
            {
                return ResourceManager.GetString("GmailOfflineNewsletter", resourceCulture);
            }
        }

        internal static string GmailOfflineNotification
        {
            get
            {
                return ResourceManager.GetString("GmailOfflineNotification", resourceCulture);
            }
        }

        internal static string GmailOfflineOutbox
        {
            get
            {
                return ResourceManager.GetString("GmailOfflineOutbox", resourceCulture);
            }
        }

        internal static string GmailOfflinePersonal
        {
            get
            {
                return ResourceManager.GetString("GmailOfflinePersonal", resourceCulture);
            }
        }

        internal static string GmailOfflinePromo
        {
            get
            {
                return ResourceManager.GetString("GmailOfflinePromo", resourceCulture);
            }
        }

        internal static string GmailOfflineSent
        {
            get
            {
                return ResourceManager.GetString("GmailOfflineSent", resourceCulture);
            }
        }

        internal static string GmailOfflineSocial
        {
            get
            {
                return ResourceManager.GetString("GmailOfflineSocial", resourceCulture);
            }
        }

        internal static string GmailOfflineSpam
        {
            get
            {
                return ResourceManager.GetString("GmailOfflineSpam", resourceCulture);
            }
        }

        internal static string GmailOfflineStarred
        {
            get
            {
                return ResourceManager.GetString("GmailOfflineStarred", resourceCulture);
            }
        }

        internal static string GmailOfflineTrash
        {
            get
            {
                return ResourceManager.GetString("GmailOfflineTrash", resourceCulture);
            }
        }

        internal static string GmailOfflineUnread
        {
            get
            {
                return ResourceManager.GetString("GmailOfflineUnread", resourceCulture);
            }
        }

        internal static string GoingThroughFolder0
        {
            get
            {
                return ResourceManager.GetString("GoingThroughFolder0", resourceCulture);
            }
        }

        internal static string GoingThroughFolders
        {
            get
            {
                return ResourceManager.GetString("GoingThroughFolders", resourceCulture);
            }
        }

        internal static string Google
        {
            get
            {
                return ResourceManager.GetString("Google", resourceCulture);
            }
        }

        internal static string GoogleAnalyticsFirstVisitCookie
        {
            get
            {
                return ResourceManager.GetString("GoogleAnalyticsFirstVisitCookie", resourceCulture);
            }
        }

        internal static string GoogleAnalyticsReferralCookie
        {
            get
            {
                return ResourceManager.GetString("GoogleAnalyticsReferralCookie", resourceCulture);
            }
        }

        internal static string GoogleAnalyticsSessionCookie
        {
            get
            {
                return ResourceManager.GetString("GoogleAnalyticsSessionCookie", resourceCulture);
            }
        }

        internal static string GoogleConsentScreenAuthenticationFailedMessage
        {
            get
            {
                return ResourceManager.GetString("GoogleConsentScreenAuthenticationFailedMessage", resourceCulture);
            }
        }

        internal static string GoogleDrive
        {
            get
            {
                return ResourceManager.GetString("GoogleDrive", resourceCulture);
            }
        }

        internal static string GoogleDriveConsentScreen
        {
            get
            {
                return ResourceManager.GetString("GoogleDriveConsentScreen", resourceCulture);
            }
        }

        internal static string GoogleDriveRefreshToken
        {
            get
            {
                return ResourceManager.GetString("GoogleDriveRefreshToken", resourceCulture);
            }
        }

        internal static string GoogleMaps
        {
            get
            {
                return ResourceManager.GetString("GoogleMaps", resourceCulture);
            }
        }

        internal static string GoogleMapsMark
        {
            get
            {
                return ResourceManager.GetString("GoogleMapsMark", resourceCulture);
            }
        }

        internal static string GooglePlusConsentScreen
        {
            get
            {
                return ResourceManager.GetString("GooglePlusConsentScreen", resourceCulture);
            }
        }

        internal static string GooglePlusRefreshToken
        {
            get
            {
                return ResourceManager.GetString("GooglePlusRefreshToken", resourceCulture);
            }
        }

        internal static string GPSAltitudeProperty
        {
            get
            {
                return ResourceManager.GetString("GPSAltitudeProperty", resourceCulture);
            }
        }

        internal static string GPSAltitudePropertyDescription
        {
            get
            {
                return ResourceManager.GetString("GPSAltitudePropertyDescription", resourceCulture);
            }
        }

        internal static string GPSAltitudeRefProperty
        {
            get
            {
                return ResourceManager.GetString("GPSAltitudeRefProperty", resourceCulture);
            }
        }

        internal static string GPSAreaInformationProperty
        {
            get
            {
                return ResourceManager.GetString("GPSAreaInformationProperty", resourceCulture);
            }
        }

        internal static string GPSDateStampProperty
        {
            get
            {
                return ResourceManager.GetString("GPSDateStampProperty", resourceCulture);
            }
        }

        internal static string GPSDestBearingProperty
        {
            get
            {
                return ResourceManager.GetString("GPSDestBearingProperty", resourceCulture);
            }
        }

        internal static string GPSDestBearingRefProperty
        {
            get
            {
                return ResourceManager.GetString("GPSDestBearingRefProperty", resourceCulture);
            }
        }

        internal static string GPSDestDistanceProperty
        {
            get
            {
                return ResourceManager.GetString("GPSDestDistanceProperty", resourceCulture);
            }
        }

        internal static string GPSDestDistanceRefProperty
        {
            get
            {
                return ResourceManager.GetString("GPSDestDistanceRefProperty", resourceCulture);
            }
        }

        internal static string GPSDestLatitudeProperty
        {
            get
            {
                return ResourceManager.GetString("GPSDestLatitudeProperty", resourceCulture);
            }
        }

        internal static string GPSDestLatitudeRefProperty
        {
            get
            {
                return ResourceManager.GetString("GPSDestLatitudeRefProperty", resourceCulture);
            }
        }

        internal static string GPSDestLongitudeProperty
        {
            get
            {
                return ResourceManager.GetString("GPSDestLongitudeProperty", resourceCulture);
            }
        }

        internal static string GPSDestLongitudeRefProperty
        {
            get
            {
                return ResourceManager.GetString("GPSDestLongitudeRefProperty", resourceCulture);
            }
        }

        internal static string GPSDifferentialProperty
        {
            get
            {
                return ResourceManager.GetString("GPSDifferentialProperty", resourceCulture);
            }
        }

        internal static string GPSDOPProperty
        {
            get
            {
                return ResourceManager.GetString("GPSDOPProperty", resourceCulture);
            }
        }

        internal static string GPSEastLongitudeProperty
        {
            get
            {
                return ResourceManager.GetString("GPSEastLongitudeProperty", resourceCulture);
            }
        }

        internal static string GPSImgDirectionProperty
        {
            get
            {
                return ResourceManager.GetString("GPSImgDirectionProperty", resourceCulture);
            }
        }

        internal static string GPSImgDirectionRefProperty
        {
            get
            {
                return ResourceManager.GetString("GPSImgDirectionRefProperty", resourceCulture);
            }
        }

        internal static string GPSLatitudeProperty
        {
            get
            {
                return ResourceManager.GetString("GPSLatitudeProperty", resourceCulture);
            }
        }

        internal static string GPSLatitudePropertyDescription
        {
            get
            {
                return ResourceManager.GetString("GPSLatitudePropertyDescription", resourceCulture);
            }
        }

        internal static string GPSLatitudeRefProperty
        {
            get
            {
                return ResourceManager.GetString("GPSLatitudeRefProperty", resourceCulture);
            }
        }

        internal static string GPSLongitudeProperty
        {
            get
            {
                return ResourceManager.GetString("GPSLongitudeProperty", resourceCulture);
            }
        }

        internal static string GPSLongitudePropertyDescription
        {
            get
            {
                return ResourceManager.GetString("GPSLongitudePropertyDescription", resourceCulture);
            }
        }

        internal static string GPSLongitudeRefProperty
        {
            get
            {
                return ResourceManager.GetString("GPSLongitudeRefProperty", resourceCulture);
            }
        }

        internal static string GPSMapDatumProperty
        {
            get
            {
                return ResourceManager.GetString("GPSMapDatumProperty", resourceCulture);
            }
        }

        internal static string GPSMeasureModeProperty
        {
            get
            {
                return ResourceManager.GetString("GPSMeasureModeProperty", resourceCulture);
            }
        }

        internal static string GPSNorthLatitudeProperty
        {
            get
            {
                return ResourceManager.GetString("GPSNorthLatitudeProperty", resourceCulture);
            }
        }

        internal static string GPSProcessingMethodProperty
        {
            get
            {
                return ResourceManager.GetString("GPSProcessingMethodProperty", resourceCulture);
            }
        }

        internal static string GPSSatellitesProperty
        {
            get
            {
                return ResourceManager.GetString("GPSSatellitesProperty", resourceCulture);
            }
        }

        internal static string GPSSouthLatitudeProperty
        {
            get
            {
                return ResourceManager.GetString("GPSSouthLatitudeProperty", resourceCulture);
            }
        }

        internal static string GPSSpeedProperty
        {
            get
            {
                return ResourceManager.GetString("GPSSpeedProperty", resourceCulture);
            }
        }

        internal static string GPSSpeedRefProperty
        {
            get
            {
                return ResourceManager.GetString("GPSSpeedRefProperty", resourceCulture);
            }
        }

        internal static string GPSStatusProperty
        {
            get
            {
                return ResourceManager.GetString("GPSStatusProperty", resourceCulture);
            }
        }

        internal static string GPSTimeStampProperty
        {
            get
            {
                return ResourceManager.GetString("GPSTimeStampProperty", resourceCulture);
            }
        }

        internal static string GPSTrackProperty
        {
            get
            {
                return ResourceManager.GetString("GPSTrackProperty", resourceCulture);
            }
        }

        internal static string GPSTrackRefProperty
        {
            get
            {
                return ResourceManager.GetString("GPSTrackRefProperty", resourceCulture);
            }
        }

        internal static string GPSVersionIDProperty
        {
            get
            {
                return ResourceManager.GetString("GPSVersionIDProperty", resourceCulture);
            }
        }

        internal static string GPSWestLongitudeProperty
        {
            get
            {
                return ResourceManager.GetString("GPSWestLongitudeProperty", resourceCulture);
            }
        }

        internal static string GraphAnalysisFinished
        {
            get
            {
                return ResourceManager.GetString("GraphAnalysisFinished", resourceCulture);
            }
        }

        internal static string GraphDataList
        {
            get
            {
                return ResourceManager.GetString("GraphDataList", resourceCulture);
            }
        }

        internal static string GraphicalTimeline
        {
            get
            {
                return ResourceManager.GetString("GraphicalTimeline", resourceCulture);
            }
        }

        internal static string GraphIsBuilding
        {
            get
            {
                return ResourceManager.GetString("GraphIsBuilding", resourceCulture);
            }
        }

        internal static string GridErrorLoadingValue
        {
            get
            {
                return ResourceManager.GetString("GridErrorLoadingValue", resourceCulture);
            }
        }

        internal static string GroupByValue
        {
            get
            {
                return ResourceManager.GetString("GroupByValue", resourceCulture);
            }
        }

        internal static string Grouping
        {
            get
            {
                return ResourceManager.GetString("Grouping", resourceCulture);
            }
        }

        internal static string GroupLabel
        {
            get
            {
                return ResourceManager.GetString("GroupLabel", resourceCulture);
            }
        }

        internal static string HardwareId
        {
            get
            {
                return ResourceManager.GetString("HardwareId", resourceCulture);
            }
        }

        internal static string HasData
        {
            get
            {
                return ResourceManager.GetString("HasData", resourceCulture);
            }
        }

        internal static string HasExifMetadataProperty
        {
            get
            {
                return ResourceManager.GetString("HasExifMetadataProperty", resourceCulture);
            }
        }

        internal static string HasGeoMetadataProperty
        {
            get
            {
                return ResourceManager.GetString("HasGeoMetadataProperty", resourceCulture);
            }
        }

        internal static string Hash
        {
            get
            {
                return ResourceManager.GetString("Hash", resourceCulture);
            }
        }

        internal static string HashCalculation
        {
            get
            {
                return ResourceManager.GetString("HashCalculation", resourceCulture);
            }
        }

        internal static string HashDoesntMatch
        {
            get
            {
                return ResourceManager.GetString("HashDoesntMatch", resourceCulture);
            }
        }

        internal static string HashFilterName
        {
            get
            {
                return ResourceManager.GetString("HashFilterName", resourceCulture);
            }
        }

        internal static string HashMatch
        {
            get
            {
                return ResourceManager.GetString("HashMatch", resourceCulture);
            }
        }

        internal static string HashSetAnalysisHelpToolTip
        {
            get
            {
                return ResourceManager.GetString("HashSetAnalysisHelpToolTip", resourceCulture);
            }
        }

        internal static string HashSetFilterName
        {
            get
            {
                return ResourceManager.GetString("HashSetFilterName", resourceCulture);
            }
        }

        internal static string HashSets
        {
            get
            {
                return ResourceManager.GetString("HashSets", resourceCulture);
            }
        }

        internal static string HashTableMark
        {
            get
            {
                return ResourceManager.GetString("HashTableMark", resourceCulture);
            }
        }

        internal static string HeaderFlags
        {
            get
            {
                return ResourceManager.GetString("HeaderFlags", resourceCulture);
            }
        }

        internal static string HeightProperty
        {
            get
            {
                return ResourceManager.GetString("HeightProperty", resourceCulture);
            }
        }

        internal static string HexViewer
        {
            get
            {
                return ResourceManager.GetString("HexViewer", resourceCulture);
            }
        }

        internal static string HiberfilDeviceType
        {
            get
            {
                return ResourceManager.GetString("HiberfilDeviceType", resourceCulture);
            }
        }

        internal static string HibernationOrSleepModeEvent
        {
            get
            {
                return ResourceManager.GetString("HibernationOrSleepModeEvent", resourceCulture);
            }
        }

        internal static string HideColumnX
        {
            get
            {
                return ResourceManager.GetString("HideColumnX", resourceCulture);
            }
        }

        internal static string HideFilters
        {
            get
            {
                return ResourceManager.GetString("HideFilters", resourceCulture);
            }
        }

        internal static string HideNode
        {
            get
            {
                return ResourceManager.GetString("HideNode", resourceCulture);
            }
        }

        internal static string HideTitles
        {
            get
            {
                return ResourceManager.GetString("HideTitles", resourceCulture);
            }
        }

        internal static string HideWeights
        {
            get
            {
                return ResourceManager.GetString("HideWeights", resourceCulture);
            }
        }

        internal static string HomePage
        {
            get
            {
                return ResourceManager.GetString("HomePage", resourceCulture);
            }
        }

        internal static string Host
        {
            get
            {
                return ResourceManager.GetString("Host", resourceCulture);
            }
        }

        internal static string HostCookieBelongsTo
        {
            get
            {
                return ResourceManager.GetString("HostCookieBelongsTo", resourceCulture);
            }
        }

        internal static string HostFilterName
        {
            get
            {
                return ResourceManager.GetString("HostFilterName", resourceCulture);
            }
        }
    }
}
