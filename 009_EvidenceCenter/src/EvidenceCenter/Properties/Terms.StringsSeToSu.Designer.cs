namespace EvidenceCenter.Properties {
    internal partial class Terms {

        internal static string SearchHistoryTaskName {
            get {
                return ResourceManager.GetString("SearchHistoryTaskName", resourceCulture);
            }
        }

        internal static string Searching {
            get {
                return ResourceManager.GetString("Searching", resourceCulture);
            }
        }

        internal static string SearchingBrowsers {
            get {
                return ResourceManager.GetString("SearchingBrowsers", resourceCulture);
            }
        }

        internal static string SearchingCloudFiles {
            get {
                return ResourceManager.GetString("SearchingCloudFiles", resourceCulture);
            }
        }

        internal static string SearchingData {
            get {
                return ResourceManager.GetString("SearchingData", resourceCulture);
            }
        }

        internal static string SearchingDocuments {
            get {
                return ResourceManager.GetString("SearchingDocuments", resourceCulture);
            }
        }

        internal static string SearchingEmails {
            get {
                return ResourceManager.GetString("SearchingEmails", resourceCulture);
            }
        }

        internal static string SearchingEncryptedFilesAndVolumes {
            get {
                return ResourceManager.GetString("SearchingEncryptedFilesAndVolumes", resourceCulture);
            }
        }

        internal static string SearchingFor0 {
            get {
                return ResourceManager.GetString("SearchingFor0", resourceCulture);
            }
        }

        internal static string SearchingForDatesAndTimes {
            get {
                return ResourceManager.GetString("SearchingForDatesAndTimes", resourceCulture);
            }
        }

        internal static string SearchingForKeywordsFromFile0 {
            get {
                return ResourceManager.GetString("SearchingForKeywordsFromFile0", resourceCulture);
            }
        }

        internal static string SearchingForRegularExpression0 {
            get {
                return ResourceManager.GetString("SearchingForRegularExpression0", resourceCulture);
            }
        }

        internal static string SearchingForWord0 {
            get {
                return ResourceManager.GetString("SearchingForWord0", resourceCulture);
            }
        }

        internal static string SearchingGeolocatedData {
            get {
                return ResourceManager.GetString("SearchingGeolocatedData", resourceCulture);
            }
        }

        internal static string SearchingInstantMessengers {
            get {
                return ResourceManager.GetString("SearchingInstantMessengers", resourceCulture);
            }
        }

        internal static string SearchingMobileApplications {
            get {
                return ResourceManager.GetString("SearchingMobileApplications", resourceCulture);
            }
        }

        internal static string SearchingMobileDeviceBackups {
            get {
                return ResourceManager.GetString("SearchingMobileDeviceBackups", resourceCulture);
            }
        }

        internal static string SearchingMultiUserOnlineGameApplications {
            get {
                return ResourceManager.GetString("SearchingMultiUserOnlineGameApplications", resourceCulture);
            }
        }

        internal static string SearchingNetworkTrafficFiles {
            get {
                return ResourceManager.GetString("SearchingNetworkTrafficFiles", resourceCulture);
            }
        }

        internal static string SearchingP2PArtifacts {
            get {
                return ResourceManager.GetString("SearchingP2PArtifacts", resourceCulture);
            }
        }

        internal static string SearchingPictures {
            get {
                return ResourceManager.GetString("SearchingPictures", resourceCulture);
            }
        }

        internal static string SearchingRegistries {
            get {
                return ResourceManager.GetString("SearchingRegistries", resourceCulture);
            }
        }

        internal static string SearchingSocialNetworkApplications {
            get {
                return ResourceManager.GetString("SearchingSocialNetworkApplications", resourceCulture);
            }
        }

        internal static string SearchingSystemFiles {
            get {
                return ResourceManager.GetString("SearchingSystemFiles", resourceCulture);
            }
        }

        internal static string SearchingThumbnails {
            get {
                return ResourceManager.GetString("SearchingThumbnails", resourceCulture);
            }
        }

        internal static string SearchingVideos {
            get {
                return ResourceManager.GetString("SearchingVideos", resourceCulture);
            }
        }

        internal static string SearchResults {
            get {
                return ResourceManager.GetString("SearchResults", resourceCulture);
            }
        }

        internal static string SearchTerm {
            get {
                return ResourceManager.GetString("SearchTerm", resourceCulture);
            }
        }

        internal static string SearchUpdating {
            get {
                return ResourceManager.GetString("SearchUpdating", resourceCulture);
            }
        }

        internal static string SecondLastVisitTimeUtc {
            get {
                return ResourceManager.GetString("SecondLastVisitTimeUtc", resourceCulture);
            }
        }

        internal static string SecondLastVisitTimeUtcDescription {
            get {
                return ResourceManager.GetString("SecondLastVisitTimeUtcDescription", resourceCulture);
            }
        }

        internal static string SectorSize {
            get {
                return ResourceManager.GetString("SectorSize", resourceCulture);
            }
        }

        internal static string SectorsPerChunk {
            get {
                return ResourceManager.GetString("SectorsPerChunk", resourceCulture);
            }
        }

        internal static string Secure {
            get {
                return ResourceManager.GetString("Secure", resourceCulture);
            }
        }

        internal static string SecurityType {
            get {
                return ResourceManager.GetString("SecurityType", resourceCulture);
            }
        }

        internal static string SecurityTypeDescription {
            get {
                return ResourceManager.GetString("SecurityTypeDescription", resourceCulture);
            }
        }

        internal static string SecurityTypeFilterName {
            get {
                return ResourceManager.GetString("SecurityTypeFilterName", resourceCulture);
            }
        }

        internal static string SelectAnalyzeDiskPageBannerSubtitle {
            get {
                return ResourceManager.GetString("SelectAnalyzeDiskPageBannerSubtitle", resourceCulture);
            }
        }

        internal static string SelectAnalyzeDiskPageBannerTitle {
            get {
                return ResourceManager.GetString("SelectAnalyzeDiskPageBannerTitle", resourceCulture);
            }
        }

        internal static string SelectAndroidDeviceDataWillBeAcquiredFrom {
            get {
                return ResourceManager.GetString("SelectAndroidDeviceDataWillBeAcquiredFrom", resourceCulture);
            }
        }

        internal static string SelectAppleDeviceDataWillBeAcquiredFrom {
            get {
                return ResourceManager.GetString("SelectAppleDeviceDataWillBeAcquiredFrom", resourceCulture);
            }
        }

        internal static string SelectCloudAuthorizationParameters {
            get {
                return ResourceManager.GetString("SelectCloudAuthorizationParameters", resourceCulture);
            }
        }

        internal static string SelectCloudDataTypesToDownload {
            get {
                return ResourceManager.GetString("SelectCloudDataTypesToDownload", resourceCulture);
            }
        }

        internal static string SelectCloudDataWillBeAcquiredFrom {
            get {
                return ResourceManager.GetString("SelectCloudDataWillBeAcquiredFrom", resourceCulture);
            }
        }

        internal static string SelectColumns {
            get {
                return ResourceManager.GetString("SelectColumns", resourceCulture);
            }
        }

        internal static string SelectContacts {
            get {
                return ResourceManager.GetString("SelectContacts", resourceCulture);
            }
        }

        internal static string SelectDatabaseToOpen {
            get {
                return ResourceManager.GetString("SelectDatabaseToOpen", resourceCulture);
            }
        }

        internal static string SelectDatasourceToCarve {
            get {
                return ResourceManager.GetString("SelectDatasourceToCarve", resourceCulture);
            }
        }

        internal static string SelectDriveDataWillBeAcquiredFrom {
            get {
                return ResourceManager.GetString("SelectDriveDataWillBeAcquiredFrom", resourceCulture);
            }
        }

        internal static string SelectDriveMobileDeviceOrCloudDataWillBeAcquiredFrom {
            get {
                return ResourceManager.GetString("SelectDriveMobileDeviceOrCloudDataWillBeAcquiredFrom", resourceCulture);
            }
        }

        internal static string SelectDriveOrImageDataWillBeAcquiredFrom {
            get {
                return ResourceManager.GetString("SelectDriveOrImageDataWillBeAcquiredFrom", resourceCulture);
            }
        }

        internal static string SelectedFileContainsNoCases {
            get {
                return ResourceManager.GetString("SelectedFileContainsNoCases", resourceCulture);
            }
        }

        internal static string SelectedItems {
            get {
                return ResourceManager.GetString("SelectedItems", resourceCulture);
            }
        }

        internal static string SelectedItemsX {
            get {
                return ResourceManager.GetString("SelectedItemsX", resourceCulture);
            }
        }

        internal static string SelectedPartition {
            get {
                return ResourceManager.GetString("SelectedPartition", resourceCulture);
            }
        }

        internal static string SelectedPathSeemsToBeIncorrect {
            get {
                return ResourceManager.GetString("SelectedPathSeemsToBeIncorrect", resourceCulture);
            }
        }

        internal static string SelectEvidenceToAnalyze {
            get {
                return ResourceManager.GetString("SelectEvidenceToAnalyze", resourceCulture);
            }
        }

        internal static string SelectFolderSearchProfilesIn {
            get {
                return ResourceManager.GetString("SelectFolderSearchProfilesIn", resourceCulture);
            }
        }

        internal static string SelectFolderToGenerateReportTo {
            get {
                return ResourceManager.GetString("SelectFolderToGenerateReportTo", resourceCulture);
            }
        }

        internal static string SelectFolderToStoreCase {
            get {
                return ResourceManager.GetString("SelectFolderToStoreCase", resourceCulture);
            }
        }

        internal static string SelectFromSupportedDataTypesBelow {
            get {
                return ResourceManager.GetString("SelectFromSupportedDataTypesBelow", resourceCulture);
            }
        }

        internal static string SelectGraphFile {
            get {
                return ResourceManager.GetString("SelectGraphFile", resourceCulture);
            }
        }

        internal static string SelectImageFileToMount {
            get {
                return ResourceManager.GetString("SelectImageFileToMount", resourceCulture);
            }
        }

        internal static string SelectImageSearchIMsIn {
            get {
                return ResourceManager.GetString("SelectImageSearchIMsIn", resourceCulture);
            }
        }

        internal static string SelectingDiskImageFilePath {
            get {
                return ResourceManager.GetString("SelectingDiskImageFilePath", resourceCulture);
            }
        }

        internal static string SelectingDiskImageFileSubtitle {
            get {
                return ResourceManager.GetString("SelectingDiskImageFileSubtitle", resourceCulture);
            }
        }

        internal static string SelectingDiskImageFileTitle {
            get {
                return ResourceManager.GetString("SelectingDiskImageFileTitle", resourceCulture);
            }
        }

        internal static string SelectingFolderForAnalysisPath {
            get {
                return ResourceManager.GetString("SelectingFolderForAnalysisPath", resourceCulture);
            }
        }

        internal static string SelectingFolderForAnalysisSubtitle {
            get {
                return ResourceManager.GetString("SelectingFolderForAnalysisSubtitle", resourceCulture);
            }
        }

        internal static string SelectingFolderForAnalysisTitle {
            get {
                return ResourceManager.GetString("SelectingFolderForAnalysisTitle", resourceCulture);
            }
        }

        internal static string SelectingMobileDeviceBackupFilePath {
            get {
                return ResourceManager.GetString("SelectingMobileDeviceBackupFilePath", resourceCulture);
            }
        }

        internal static string SelectingMobileDeviceBackupFileSubtitle {
            get {
                return ResourceManager.GetString("SelectingMobileDeviceBackupFileSubtitle", resourceCulture);
            }
        }

        internal static string SelectingMobileDeviceBackupFileTitle {
            get {
                return ResourceManager.GetString("SelectingMobileDeviceBackupFileTitle", resourceCulture);
            }
        }

        internal static string SelectingRAMMemoryImageFilePath {
            get {
                return ResourceManager.GetString("SelectingRAMMemoryImageFilePath", resourceCulture);
            }
        }

        internal static string SelectingRAMMemoryImageFileSubtitle {
            get {
                return ResourceManager.GetString("SelectingRAMMemoryImageFileSubtitle", resourceCulture);
            }
        }

        internal static string SelectingRAMMemoryImageFileTitle {
            get {
                return ResourceManager.GetString("SelectingRAMMemoryImageFileTitle", resourceCulture);
            }
        }

        internal static string SelectLicenseFile {
            get {
                return ResourceManager.GetString("SelectLicenseFile", resourceCulture);
            }
        }

        internal static string SelectLogoFile {
            get {
                return ResourceManager.GetString("SelectLogoFile", resourceCulture);
            }
        }

        internal static string SelectMobileTypeForAcquisition {
            get {
                return ResourceManager.GetString("SelectMobileTypeForAcquisition", resourceCulture);
            }
        }

        internal static string SelectPartitionsUnallocatedSpaceFreeSpaceToAnalyse {
            get {
                return ResourceManager.GetString("SelectPartitionsUnallocatedSpaceFreeSpaceToAnalyse", resourceCulture);
            }
        }

        internal static string SelectProfilesToExport {
            get {
                return ResourceManager.GetString("SelectProfilesToExport", resourceCulture);
            }
        }

        internal static string SelectProperFeaturesLicenseFile {
            get {
                return ResourceManager.GetString("SelectProperFeaturesLicenseFile", resourceCulture);
            }
        }

        internal static string SelectReportColumns {
            get {
                return ResourceManager.GetString("SelectReportColumns", resourceCulture);
            }
        }

        internal static string SelectTheOutputPath {
            get {
                return ResourceManager.GetString("SelectTheOutputPath", resourceCulture);
            }
        }

        internal static string SelectTimePeriodToConstrainHistoryGeneration {
            get {
                return ResourceManager.GetString("SelectTimePeriodToConstrainHistoryGeneration", resourceCulture);
            }
        }

        internal static string SelectTrueTypeFont {
            get {
                return ResourceManager.GetString("SelectTrueTypeFont", resourceCulture);
            }
        }

        internal static string SelectUserProtectFolder {
            get {
                return ResourceManager.GetString("SelectUserProtectFolder", resourceCulture);
            }
        }

        internal static string Sender {
            get {
                return ResourceManager.GetString("Sender", resourceCulture);
            }
        }

        internal static string SenderGuid {
            get {
                return ResourceManager.GetString("SenderGuid", resourceCulture);
            }
        }

        internal static string SenderId {
            get {
                return ResourceManager.GetString("SenderId", resourceCulture);
            }
        }

        internal static string SenderName {
            get {
                return ResourceManager.GetString("SenderName", resourceCulture);
            }
        }

        internal static string SenderPhoto {
            get {
                return ResourceManager.GetString("SenderPhoto", resourceCulture);
            }
        }

        internal static string SenderSex {
            get {
                return ResourceManager.GetString("SenderSex", resourceCulture);
            }
        }

        internal static string SendingFile {
            get {
                return ResourceManager.GetString("SendingFile", resourceCulture);
            }
        }

        internal static string SendTo {
            get {
                return ResourceManager.GetString("SendTo", resourceCulture);
            }
        }

        internal static string SensingMethodProperty {
            get {
                return ResourceManager.GetString("SensingMethodProperty", resourceCulture);
            }
        }

        internal static string Sent {
            get {
                return ResourceManager.GetString("Sent", resourceCulture);
            }
        }

        internal static string SentToXAtX {
            get {
                return ResourceManager.GetString("SentToXAtX", resourceCulture);
            }
        }

        internal static string SerialNumber {
            get {
                return ResourceManager.GetString("SerialNumber", resourceCulture);
            }
        }

        internal static string ServerId {
            get {
                return ResourceManager.GetString("ServerId", resourceCulture);
            }
        }

        internal static string SessionList {
            get {
                return ResourceManager.GetString("SessionList", resourceCulture);
            }
        }

        internal static string Sessions {
            get {
                return ResourceManager.GetString("Sessions", resourceCulture);
            }
        }

        internal static string SetFilters {
            get {
                return ResourceManager.GetString("SetFilters", resourceCulture);
            }
        }

        internal static string SetFiltersInfo {
            get {
                return ResourceManager.GetString("SetFiltersInfo", resourceCulture);
            }
        }

        internal static string SetVisualAppearance {
            get {
                return ResourceManager.GetString("SetVisualAppearance", resourceCulture);
            }
        }

        internal static string SetYahooUsername {
            get {
                return ResourceManager.GetString("SetYahooUsername", resourceCulture);
            }
        }

        internal static string Sha1 {
            get {
                return ResourceManager.GetString("Sha1", resourceCulture);
            }
        }

        internal static string Shareaza {
            get {
                return ResourceManager.GetString("Shareaza", resourceCulture);
            }
        }

        internal static string SharingLevel {
            get {
                return ResourceManager.GetString("SharingLevel", resourceCulture);
            }
        }

        internal static string SharingOrDownloadsFiles {
            get {
                return ResourceManager.GetString("SharingOrDownloadsFiles", resourceCulture);
            }
        }

        internal static string SharpnessProperty {
            get {
                return ResourceManager.GetString("SharpnessProperty", resourceCulture);
            }
        }

        internal static string ShortTextMessages {
            get {
                return ResourceManager.GetString("ShortTextMessages", resourceCulture);
            }
        }

        internal static string ShowFilters {
            get {
                return ResourceManager.GetString("ShowFilters", resourceCulture);
            }
        }

        internal static string ShowInCaseExplorer {
            get {
                return ResourceManager.GetString("ShowInCaseExplorer", resourceCulture);
            }
        }

        internal static string ShowInFileSystem {
            get {
                return ResourceManager.GetString("ShowInFileSystem", resourceCulture);
            }
        }

        internal static string ShownItemsX {
            get {
                return ResourceManager.GetString("ShownItemsX", resourceCulture);
            }
        }

        internal static string ShowSelectedItemsOnGoogleEarth {
            get {
                return ResourceManager.GetString("ShowSelectedItemsOnGoogleEarth", resourceCulture);
            }
        }

        internal static string ShowSelectedItemsOnGoogleMaps {
            get {
                return ResourceManager.GetString("ShowSelectedItemsOnGoogleMaps", resourceCulture);
            }
        }

        internal static string ShowTitles {
            get {
                return ResourceManager.GetString("ShowTitles", resourceCulture);
            }
        }

        internal static string ShowWeights {
            get {
                return ResourceManager.GetString("ShowWeights", resourceCulture);
            }
        }

        internal static string ShutDownTimeUtc {
            get {
                return ResourceManager.GetString("ShutDownTimeUtc", resourceCulture);
            }
        }

        internal static string ShutterSpeedValueProperty {
            get {
                return ResourceManager.GetString("ShutterSpeedValueProperty", resourceCulture);
            }
        }

        internal static string SID {
            get {
                return ResourceManager.GetString("SID", resourceCulture);
            }
        }

        internal static string SIDUserName {
            get {
                return ResourceManager.GetString("SIDUserName", resourceCulture);
            }
        }

        internal static string SignedBy {
            get {
                return ResourceManager.GetString("SignedBy", resourceCulture);
            }
        }

        internal static string SingleFolderDeviceType {
            get {
                return ResourceManager.GetString("SingleFolderDeviceType", resourceCulture);
            }
        }

        internal static string Size {
            get {
                return ResourceManager.GetString("Size", resourceCulture);
            }
        }

        internal static string SizeInBytes {
            get {
                return ResourceManager.GetString("SizeInBytes", resourceCulture);
            }
        }

        internal static string SizeOfAttachmentBytes {
            get {
                return ResourceManager.GetString("SizeOfAttachmentBytes", resourceCulture);
            }
        }

        internal static string SizeOfMailBytes {
            get {
                return ResourceManager.GetString("SizeOfMailBytes", resourceCulture);
            }
        }

        internal static string SizeOfThisMailInBytes {
            get {
                return ResourceManager.GetString("SizeOfThisMailInBytes", resourceCulture);
            }
        }

        internal static string Skipped {
            get {
                return ResourceManager.GetString("Skipped", resourceCulture);
            }
        }

        internal static string SkippingTooBigEmailAtPosition0InsideFile1AsItIsBiggerThan2Bytes {
            get {
                return ResourceManager.GetString("SkippingTooBigEmailAtPosition0InsideFile1AsItIsBiggerThan2Bytes", resourceCulture);
            }
        }

        internal static string SkypeChatsyncOnly {
            get {
                return ResourceManager.GetString("SkypeChatsyncOnly", resourceCulture);
            }
        }

        internal static string SkypeChatsyncReportTitle {
            get {
                return ResourceManager.GetString("SkypeChatsyncReportTitle", resourceCulture);
            }
        }

        internal static string Sms {
            get {
                return ResourceManager.GetString("Sms", resourceCulture);
            }
        }

        internal static string SmsList {
            get {
                return ResourceManager.GetString("SmsList", resourceCulture);
            }
        }

        internal static string SnapshotPropertiesTitle {
            get {
                return ResourceManager.GetString("SnapshotPropertiesTitle", resourceCulture);
            }
        }

        internal static string Snapshots {
            get {
                return ResourceManager.GetString("Snapshots", resourceCulture);
            }
        }

        internal static string SocialNetworks {
            get {
                return ResourceManager.GetString("SocialNetworks", resourceCulture);
            }
        }

        internal static string SocialNetworksCategoryName {
            get {
                return ResourceManager.GetString("SocialNetworksCategoryName", resourceCulture);
            }
        }

        internal static string SocialNetworksLiveRam {
            get {
                return ResourceManager.GetString("SocialNetworksLiveRam", resourceCulture);
            }
        }

        internal static string Software {
            get {
                return ResourceManager.GetString("Software", resourceCulture);
            }
        }

        internal static string SoftwareFilterName {
            get {
                return ResourceManager.GetString("SoftwareFilterName", resourceCulture);
            }
        }

        internal static string SoftwareProperty {
            get {
                return ResourceManager.GetString("SoftwareProperty", resourceCulture);
            }
        }

        internal static string SomeActionTypesAreNotShown {
            get {
                return ResourceManager.GetString("SomeActionTypesAreNotShown", resourceCulture);
            }
        }

        internal static string SomeBookmarksAreNotShown {
            get {
                return ResourceManager.GetString("SomeBookmarksAreNotShown", resourceCulture);
            }
        }

        internal static string SomeProfilesAreNotAddedBecauseAlreadyExist {
            get {
                return ResourceManager.GetString("SomeProfilesAreNotAddedBecauseAlreadyExist", resourceCulture);
            }
        }

        internal static string SorryCantOpenTheCaseForItIsCorrupted {
            get {
                return ResourceManager.GetString("SorryCantOpenTheCaseForItIsCorrupted", resourceCulture);
            }
        }

        internal static string SortFileAccessTimeEarliestFirst {
            get {
                return ResourceManager.GetString("SortFileAccessTimeEarliestFirst", resourceCulture);
            }
        }

        internal static string SortFileAccessTimeLatestFirst {
            get {
                return ResourceManager.GetString("SortFileAccessTimeLatestFirst", resourceCulture);
            }
        }

        internal static string SortFileCreationTimeNewestFirst {
            get {
                return ResourceManager.GetString("SortFileCreationTimeNewestFirst", resourceCulture);
            }
        }

        internal static string SortFileCreationTimeOldestFirst {
            get {
                return ResourceManager.GetString("SortFileCreationTimeOldestFirst", resourceCulture);
            }
        }

        internal static string SortFileModificationTimeEarliestFirst {
            get {
                return ResourceManager.GetString("SortFileModificationTimeEarliestFirst", resourceCulture);
            }
        }

        internal static string SortFileModificationTimeLatestFirst {
            get {
                return ResourceManager.GetString("SortFileModificationTimeLatestFirst", resourceCulture);
            }
        }

        internal static string SortFileNameAz {
            get {
                return ResourceManager.GetString("SortFileNameAz", resourceCulture);
            }
        }

        internal static string SortFileNameZa {
            get {
                return ResourceManager.GetString("SortFileNameZa", resourceCulture);
            }
        }

        internal static string SortFileSizeLargestFirst {
            get {
                return ResourceManager.GetString("SortFileSizeLargestFirst", resourceCulture);
            }
        }

        internal static string SortFileSizeSmallestFirst {
            get {
                return ResourceManager.GetString("SortFileSizeSmallestFirst", resourceCulture);
            }
        }

        internal static string SortFileTypeAz {
            get {
                return ResourceManager.GetString("SortFileTypeAz", resourceCulture);
            }
        }

        internal static string SortFileTypeZa {
            get {
                return ResourceManager.GetString("SortFileTypeZa", resourceCulture);
            }
        }

        internal static string Sorting {
            get {
                return ResourceManager.GetString("Sorting", resourceCulture);
            }
        }

        internal static string SortNone {
            get {
                return ResourceManager.GetString("SortNone", resourceCulture);
            }
        }

        internal static string Soso {
            get {
                return ResourceManager.GetString("Soso", resourceCulture);
            }
        }

        internal static string Source {
            get {
                return ResourceManager.GetString("Source", resourceCulture);
            }
        }

        internal static string SourceChecksumXY {
            get {
                return ResourceManager.GetString("SourceChecksumXY", resourceCulture);
            }
        }

        internal static string SourceModified {
            get {
                return ResourceManager.GetString("SourceModified", resourceCulture);
            }
        }

        internal static string SourceModifiedProperty {
            get {
                return ResourceManager.GetString("SourceModifiedProperty", resourceCulture);
            }
        }

        internal static string SourceNameFilterName {
            get {
                return ResourceManager.GetString("SourceNameFilterName", resourceCulture);
            }
        }

        internal static string SpatialFrequencyResponseProperty {
            get {
                return ResourceManager.GetString("SpatialFrequencyResponseProperty", resourceCulture);
            }
        }

        internal static string SpecifyCorrectPath {
            get {
                return ResourceManager.GetString("SpecifyCorrectPath", resourceCulture);
            }
        }

        internal static string SpecifyExistingFile {
            get {
                return ResourceManager.GetString("SpecifyExistingFile", resourceCulture);
            }
        }

        internal static string SpecifyValidTimeInterval {
            get {
                return ResourceManager.GetString("SpecifyValidTimeInterval", resourceCulture);
            }
        }

        internal static string SpectralSensitivityProperty {
            get {
                return ResourceManager.GetString("SpectralSensitivityProperty", resourceCulture);
            }
        }

        internal static string SQLiteCarverNodeName {
            get {
                return ResourceManager.GetString("SQLiteCarverNodeName", resourceCulture);
            }
        }

        internal static string SQLiteItemsReportTitle {
            get {
                return ResourceManager.GetString("SQLiteItemsReportTitle", resourceCulture);
            }
        }

        internal static string SQLiteList {
            get {
                return ResourceManager.GetString("SQLiteList", resourceCulture);
            }
        }

        internal static string SQLiteViewer {
            get {
                return ResourceManager.GetString("SQLiteViewer", resourceCulture);
            }
        }

        internal static string SqlQueryProperty {
            get {
                return ResourceManager.GetString("SqlQueryProperty", resourceCulture);
            }
        }

        internal static string SsidFilterName {
            get {
                return ResourceManager.GetString("SsidFilterName", resourceCulture);
            }
        }

        internal static string StandardMobileApplications {
            get {
                return ResourceManager.GetString("StandardMobileApplications", resourceCulture);
            }
        }

        internal static string Start {
            get {
                return ResourceManager.GetString("Start", resourceCulture);
            }
        }

        internal static string StartingUp {
            get {
                return ResourceManager.GetString("StartingUp", resourceCulture);
            }
        }

        internal static string StartOffset {
            get {
                return ResourceManager.GetString("StartOffset", resourceCulture);
            }
        }

        internal static string StartSessionTimeUtc {
            get {
                return ResourceManager.GetString("StartSessionTimeUtc", resourceCulture);
            }
        }

        internal static string StartSessionTimeUtcDescription {
            get {
                return ResourceManager.GetString("StartSessionTimeUtcDescription", resourceCulture);
            }
        }

        internal static string StartTime {
            get {
                return ResourceManager.GetString("StartTime", resourceCulture);
            }
        }

        internal static string StartTimeUtc {
            get {
                return ResourceManager.GetString("StartTimeUtc", resourceCulture);
            }
        }

        internal static string StartupShutdownLogEvent {
            get {
                return ResourceManager.GetString("StartupShutdownLogEvent", resourceCulture);
            }
        }

        internal static string StaticallyAssignedDnsServerAddress {
            get {
                return ResourceManager.GetString("StaticallyAssignedDnsServerAddress", resourceCulture);
            }
        }

        internal static string StaticallyAssignedIpAddress {
            get {
                return ResourceManager.GetString("StaticallyAssignedIpAddress", resourceCulture);
            }
        }

        internal static string StaticallyAssignedSubnetMask {
            get {
                return ResourceManager.GetString("StaticallyAssignedSubnetMask", resourceCulture);
            }
        }

        internal static string Statistics {
            get {
                return ResourceManager.GetString("Statistics", resourceCulture);
            }
        }

        internal static string Status {
            get {
                return ResourceManager.GetString("Status", resourceCulture);
            }
        }

        internal static string Status0ProcessedPasswordsCount1 {
            get {
                return ResourceManager.GetString("Status0ProcessedPasswordsCount1", resourceCulture);
            }
        }

        internal static string StatusesCount {
            get {
                return ResourceManager.GetString("StatusesCount", resourceCulture);
            }
        }

        internal static string StatusFilterName {
            get {
                return ResourceManager.GetString("StatusFilterName", resourceCulture);
            }
        }

        internal static string StatusId {
            get {
                return ResourceManager.GetString("StatusId", resourceCulture);
            }
        }

        internal static string StatusProperty {
            get {
                return ResourceManager.GetString("StatusProperty", resourceCulture);
            }
        }

        internal static string StoppingRunningTasks {
            get {
                return ResourceManager.GetString("StoppingRunningTasks", resourceCulture);
            }
        }

        internal static string StripByteCountsProperty {
            get {
                return ResourceManager.GetString("StripByteCountsProperty", resourceCulture);
            }
        }

        internal static string StripOffsetsProperty {
            get {
                return ResourceManager.GetString("StripOffsetsProperty", resourceCulture);
            }
        }

        internal static string Subject {
            get {
                return ResourceManager.GetString("Subject", resourceCulture);
            }
        }

        internal static string SubjectAreaProperty {
            get {
                return ResourceManager.GetString("SubjectAreaProperty", resourceCulture);
            }
        }

        internal static string SubjectDistanceProperty {
            get {
                return ResourceManager.GetString("SubjectDistanceProperty", resourceCulture);
            }
        }

        internal static string SubjectDistanceRangeProperty {
            get {
                return ResourceManager.GetString("SubjectDistanceRangeProperty", resourceCulture);
            }
        }

        internal static string SubjectLocationProperty {
            get {
                return ResourceManager.GetString("SubjectLocationProperty", resourceCulture);
            }
        }

        internal static string SubjectOfTheMail {
            get {
                return ResourceManager.GetString("SubjectOfTheMail", resourceCulture);
            }
        }

        internal static string SubjectProperty {
            get {
                return ResourceManager.GetString("SubjectProperty", resourceCulture);
            }
        }

        internal static string SubnetMask {
            get {
                return ResourceManager.GetString("SubnetMask", resourceCulture);
            }
        }

        internal static string SubnetMaskAssignedByDhcp {
            get {
                return ResourceManager.GetString("SubnetMaskAssignedByDhcp", resourceCulture);
            }
        }

        internal static string SubSecTimeDigitizedProperty {
            get {
                return ResourceManager.GetString("SubSecTimeDigitizedProperty", resourceCulture);
            }
        }

        internal static string SubSecTimeOriginalProperty {
            get {
                return ResourceManager.GetString("SubSecTimeOriginalProperty", resourceCulture);
            }
        }

        internal static string SubSecTimeProperty {
            get {
                return ResourceManager.GetString("SubSecTimeProperty", resourceCulture);
            }
        }

        internal static string SuggestedFileName {
            get {
                return ResourceManager.GetString("SuggestedFileName", resourceCulture);
            }
        }

        internal static string SuspiciousProcessNameAnalysis {
            get {
                return ResourceManager.GetString("SuspiciousProcessNameAnalysis", resourceCulture);
            }
        }
    }
}
