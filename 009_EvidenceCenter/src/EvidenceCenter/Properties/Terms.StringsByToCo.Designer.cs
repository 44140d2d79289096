namespace EvidenceCenter.Properties {
    internal partial class Terms {
        
        internal static string ByFolder {
            get {
                return ResourceManager.GetString("ByFolder", resourceCulture);
            }
        }
        
        internal static string ByKind {
            get {
                return ResourceManager.GetString("ByKind", resourceCulture);
            }
        }
        
        internal static string ByLocation {
            get {
                return ResourceManager.GetString("ByLocation", resourceCulture);
            }
        }
        
        internal static string BySoftware {
            get {
                return ResourceManager.GetString("BySoftware", resourceCulture);
            }
        }
        
        internal static string Bytes {
            get {
                return ResourceManager.GetString("Bytes", resourceCulture);
            }
        }
        
        internal static string BytesPerSector {
            get {
                return ResourceManager.GetString("BytesPerSector", resourceCulture);
            }
        }
        
        internal static string ByTypeOrder {
            get {
                return ResourceManager.GetString("ByTypeOrder", resourceCulture);
            }
        }
        
        internal static string Cache {
            get {
                return ResourceManager.GetString("Cache", resourceCulture);
            }
        }
        
        internal static string CacheAccessCount {
            get {
                return ResourceManager.GetString("CacheAccessCount", resourceCulture);
            }
        }
        
        internal static string CacheAccessedTimeLocal {
            get {
                return ResourceManager.GetString("CacheAccessedTimeLocal", resourceCulture);
            }
        }
        
        internal static string CacheAccessedTimeUtc {
            get {
                return ResourceManager.GetString("CacheAccessedTimeUtc", resourceCulture);
            }
        }
        
        internal static string CacheCreationTimeLocal {
            get {
                return ResourceManager.GetString("CacheCreationTimeLocal", resourceCulture);
            }
        }
        
        internal static string CacheCreationTimeUtc {
            get {
                return ResourceManager.GetString("CacheCreationTimeUtc", resourceCulture);
            }
        }
        
        internal static string CachedItem {
            get {
                return ResourceManager.GetString("CachedItem", resourceCulture);
            }
        }
        
        internal static string CachedItemsList {
            get {
                return ResourceManager.GetString("CachedItemsList", resourceCulture);
            }
        }
        
        internal static string CacheExpiredTimeLocal {
            get {
                return ResourceManager.GetString("CacheExpiredTimeLocal", resourceCulture);
            }
        }
        
        internal static string CacheExpiredTimeUtc {
            get {
                return ResourceManager.GetString("CacheExpiredTimeUtc", resourceCulture);
            }
        }
        
        internal static string CacheFilePath {
            get {
                return ResourceManager.GetString("CacheFilePath", resourceCulture);
            }
        }
        
        internal static string CacheItem {
            get {
                return ResourceManager.GetString("CacheItem", resourceCulture);
            }
        }
        
        internal static string CacheModifiedTimeLocal {
            get {
                return ResourceManager.GetString("CacheModifiedTimeLocal", resourceCulture);
            }
        }
        
        internal static string CacheModifiedTimeUtc {
            get {
                return ResourceManager.GetString("CacheModifiedTimeUtc", resourceCulture);
            }
        }
        
        internal static string CacheSyncTimeLocal {
            get {
                return ResourceManager.GetString("CacheSyncTimeLocal", resourceCulture);
            }
        }
        
        internal static string CacheSyncTimeUtc {
            get {
                return ResourceManager.GetString("CacheSyncTimeUtc", resourceCulture);
            }
        }
        
        internal static string CalculateHashes {
            get {
                return ResourceManager.GetString("CalculateHashes", resourceCulture);
            }
        }
        
        internal static string CalculatingCentralities {
            get {
                return ResourceManager.GetString("CalculatingCentralities", resourceCulture);
            }
        }
        
        internal static string CalculatingFilesToCopyNumber {
            get {
                return ResourceManager.GetString("CalculatingFilesToCopyNumber", resourceCulture);
            }
        }
        
        internal static string CalculatingImagesToCopyNumber {
            get {
                return ResourceManager.GetString("CalculatingImagesToCopyNumber", resourceCulture);
            }
        }
        
        internal static string CalculatingRowHeight {
            get {
                return ResourceManager.GetString("CalculatingRowHeight", resourceCulture);
            }
        }
        
        internal static string Calendar {
            get {
                return ResourceManager.GetString("Calendar", resourceCulture);
            }
        }
        
        internal static string CalendarItemList {
            get {
                return ResourceManager.GetString("CalendarItemList", resourceCulture);
            }
        }
        
        internal static string CalendarNotesFilterName {
            get {
                return ResourceManager.GetString("CalendarNotesFilterName", resourceCulture);
            }
        }
        
        internal static string Call {
            get {
                return ResourceManager.GetString("Call", resourceCulture);
            }
        }
        
        internal static string Callee {
            get {
                return ResourceManager.GetString("Callee", resourceCulture);
            }
        }
        
        internal static string CalleFilterName {
            get {
                return ResourceManager.GetString("CalleFilterName", resourceCulture);
            }
        }
        
        internal static string Caller {
            get {
                return ResourceManager.GetString("Caller", resourceCulture);
            }
        }
        
        internal static string CallerFilterName {
            get {
                return ResourceManager.GetString("CallerFilterName", resourceCulture);
            }
        }
        
        internal static string CallList {
            get {
                return ResourceManager.GetString("CallList", resourceCulture);
            }
        }
        
        internal static string Calls {
            get {
                return ResourceManager.GetString("Calls", resourceCulture);
            }
        }
        
        internal static string CallsHistory {
            get {
                return ResourceManager.GetString("CallsHistory", resourceCulture);
            }
        }
        
        internal static string CameraFilterName {
            get {
                return ResourceManager.GetString("CameraFilterName", resourceCulture);
            }
        }
        
        internal static string CameraManufacturerFilterName {
            get {
                return ResourceManager.GetString("CameraManufacturerFilterName", resourceCulture);
            }
        }
        
        internal static string CameraModel {
            get {
                return ResourceManager.GetString("CameraModel", resourceCulture);
            }
        }
        
        internal static string CanadaPostalCodeFormat {
            get {
                return ResourceManager.GetString("CanadaPostalCodeFormat", resourceCulture);
            }
        }
        
        internal static string CancelAllTasks {
            get {
                return ResourceManager.GetString("CancelAllTasks", resourceCulture);
            }
        }
        
        internal static string CancelButtonText {
            get {
                return ResourceManager.GetString("CancelButtonText", resourceCulture);
            }
        }
        
        internal static string CancellingAcquisitionTask {
            get {
                return ResourceManager.GetString("CancellingAcquisitionTask", resourceCulture);
            }
        }
        
        internal static string CancelSelectedTasks {
            get {
                return ResourceManager.GetString("CancelSelectedTasks", resourceCulture);
            }
        }
        
        internal static string CancelTask {
            get {
                return ResourceManager.GetString("CancelTask", resourceCulture);
            }
        }
        
        internal static string CannotAccessTheSpecifiedDevicePathOrFile {
            get {
                return ResourceManager.GetString("CannotAccessTheSpecifiedDevicePathOrFile", resourceCulture);
            }
        }
        
        internal static string CannotConnectToServer {
            get {
                return ResourceManager.GetString("CannotConnectToServer", resourceCulture);
            }
        }
        
        internal static string CanNotCopySelectionSizeIsTooLarge {
            get {
                return ResourceManager.GetString("CanNotCopySelectionSizeIsTooLarge", resourceCulture);
            }
        }
        
        internal static string CannotCreateANewCase {
            get {
                return ResourceManager.GetString("CannotCreateANewCase", resourceCulture);
            }
        }
        
        internal static string CanNotDeleteLastUsedCase {
            get {
                return ResourceManager.GetString("CanNotDeleteLastUsedCase", resourceCulture);
            }
        }
        
        internal static string CanNotFind {
            get {
                return ResourceManager.GetString("CanNotFind", resourceCulture);
            }
        }
        
        internal static string CannotOpenCase {
            get {
                return ResourceManager.GetString("CannotOpenCase", resourceCulture);
            }
        }
        
        internal static string CannotOpenFile0 {
            get {
                return ResourceManager.GetString("CannotOpenFile0", resourceCulture);
            }
        }
        
        internal static string CannotOpenFileX {
            get {
                return ResourceManager.GetString("CannotOpenFileX", resourceCulture);
            }
        }
        
        internal static string CannotOpenLastUsedCase {
            get {
                return ResourceManager.GetString("CannotOpenLastUsedCase", resourceCulture);
            }
        }
        
        internal static string CannotOpenXAsNoAssociatedApplicationExists {
            get {
                return ResourceManager.GetString("CannotOpenXAsNoAssociatedApplicationExists", resourceCulture);
            }
        }
        
        internal static string CannotRegisterProduct {
            get {
                return ResourceManager.GetString("CannotRegisterProduct", resourceCulture);
            }
        }
        
        internal static string CantDeleteLockedProfile {
            get {
                return ResourceManager.GetString("CantDeleteLockedProfile", resourceCulture);
            }
        }
        
        internal static string CantNewCaseWhileThereAreRunningTasks {
            get {
                return ResourceManager.GetString("CantNewCaseWhileThereAreRunningTasks", resourceCulture);
            }
        }
        
        internal static string CantOpenCaseWhileThereAreRunningTasks {
            get {
                return ResourceManager.GetString("CantOpenCaseWhileThereAreRunningTasks", resourceCulture);
            }
        }
        
        internal static string CantQuitWhileThereAreRunningTasks {
            get {
                return ResourceManager.GetString("CantQuitWhileThereAreRunningTasks", resourceCulture);
            }
        }
        
        internal static string CaptionDeleteRoles {
            get {
                return ResourceManager.GetString("CaptionDeleteRoles", resourceCulture);
            }
        }
        
        internal static string CarColor {
            get {
                return ResourceManager.GetString("CarColor", resourceCulture);
            }
        }
        
        internal static string Cardholder {
            get {
                return ResourceManager.GetString("Cardholder", resourceCulture);
            }
        }
        
        internal static string CarDriverLicense {
            get {
                return ResourceManager.GetString("CarDriverLicense", resourceCulture);
            }
        }
        
        internal static string CarDriverName {
            get {
                return ResourceManager.GetString("CarDriverName", resourceCulture);
            }
        }
        
        internal static string CarDriverPhone {
            get {
                return ResourceManager.GetString("CarDriverPhone", resourceCulture);
            }
        }
        
        internal static string CarDriverPicture {
            get {
                return ResourceManager.GetString("CarDriverPicture", resourceCulture);
            }
        }
        
        internal static string CarModel {
            get {
                return ResourceManager.GetString("CarModel", resourceCulture);
            }
        }
        
        internal static string CarNumber {
            get {
                return ResourceManager.GetString("CarNumber", resourceCulture);
            }
        }
        
        internal static string CarvedData {
            get {
                return ResourceManager.GetString("CarvedData", resourceCulture);
            }
        }
        
        internal static string CarvedDataList {
            get {
                return ResourceManager.GetString("CarvedDataList", resourceCulture);
            }
        }
        
        internal static string CarverData {
            get {
                return ResourceManager.GetString("CarverData", resourceCulture);
            }
        }
        
        internal static string Carving {
            get {
                return ResourceManager.GetString("Carving", resourceCulture);
            }
        }
        
        internal static string CarvingDataSource {
            get {
                return ResourceManager.GetString("CarvingDataSource", resourceCulture);
            }
        }
        
        internal static string CarvingDataSource0 {
            get {
                return ResourceManager.GetString("CarvingDataSource0", resourceCulture);
            }
        }
        
        internal static string Case {
            get {
                return ResourceManager.GetString("Case", resourceCulture);
            }
        }
        
        internal static string CaseDataFolderDoesNotExist {
            get {
                return ResourceManager.GetString("CaseDataFolderDoesNotExist", resourceCulture);
            }
        }
        
        internal static string CaseDescription {
            get {
                return ResourceManager.GetString("CaseDescription", resourceCulture);
            }
        }
        
        internal static string CaseDirectoryPathIsTooLong {
            get {
                return ResourceManager.GetString("CaseDirectoryPathIsTooLong", resourceCulture);
            }
        }
        
        internal static string CaseExplorer {
            get {
                return ResourceManager.GetString("CaseExplorer", resourceCulture);
            }
        }
        
        internal static string CaseFolder {
            get {
                return ResourceManager.GetString("CaseFolder", resourceCulture);
            }
        }
        
        internal static string CaseNumber {
            get {
                return ResourceManager.GetString("CaseNumber", resourceCulture);
            }
        }
        
        internal static string CaseProperties {
            get {
                return ResourceManager.GetString("CaseProperties", resourceCulture);
            }
        }
        
        internal static string Category {
            get {
                return ResourceManager.GetString("Category", resourceCulture);
            }
        }
        
        internal static string CategoryFilterName {
            get {
                return ResourceManager.GetString("CategoryFilterName", resourceCulture);
            }
        }
        
        internal static string CFAPatternProperty {
            get {
                return ResourceManager.GetString("CFAPatternProperty", resourceCulture);
            }
        }
        
        internal static string ChangeEncodingMessage {
            get {
                return ResourceManager.GetString("ChangeEncodingMessage", resourceCulture);
            }
        }
        
        internal static string Channel {
            get {
                return ResourceManager.GetString("Channel", resourceCulture);
            }
        }
        
        internal static string ChatHeaders {
            get {
                return ResourceManager.GetString("ChatHeaders", resourceCulture);
            }
        }
        
        internal static string ChatMessage {
            get {
                return ResourceManager.GetString("ChatMessage", resourceCulture);
            }
        }
        
        internal static string ChatName {
            get {
                return ResourceManager.GetString("ChatName", resourceCulture);
            }
        }
        
        internal static string ChatParticipants {
            get {
                return ResourceManager.GetString("ChatParticipants", resourceCulture);
            }
        }
        
        internal static string Chats {
            get {
                return ResourceManager.GetString("Chats", resourceCulture);
            }
        }
        
        internal static string CheckAcquisitionPrerequisites {
            get {
                return ResourceManager.GetString("CheckAcquisitionPrerequisites", resourceCulture);
            }
        }
        
        internal static string CheckAll {
            get {
                return ResourceManager.GetString("CheckAll", resourceCulture);
            }
        }
        
        internal static string CheckedItemsX {
            get {
                return ResourceManager.GetString("CheckedItemsX", resourceCulture);
            }
        }
        
        internal static string CheckNetworkConnectionForGoogleMapsMessage {
            get {
                return ResourceManager.GetString("CheckNetworkConnectionForGoogleMapsMessage", resourceCulture);
            }
        }
        
        internal static string CheckNetworkConnectionMessage {
            get {
                return ResourceManager.GetString("CheckNetworkConnectionMessage", resourceCulture);
            }
        }
        
        internal static string CheckProcessByVirusTotal {
            get {
                return ResourceManager.GetString("CheckProcessByVirusTotal", resourceCulture);
            }
        }
        
        internal static string ChildCount {
            get {
                return ResourceManager.GetString("ChildCount", resourceCulture);
            }
        }
        
        internal static string ChildTaskFinishedWithStatus {
            get {
                return ResourceManager.GetString("ChildTaskFinishedWithStatus", resourceCulture);
            }
        }
        
        internal static string ChildTaskScheduledX {
            get {
                return ResourceManager.GetString("ChildTaskScheduledX", resourceCulture);
            }
        }
        
        internal static string ChildTaskStartedXY {
            get {
                return ResourceManager.GetString("ChildTaskStartedXY", resourceCulture);
            }
        }
        
        internal static string ChooseAnotherCaseToDelete {
            get {
                return ResourceManager.GetString("ChooseAnotherCaseToDelete", resourceCulture);
            }
        }
        
        internal static string ChooseCaseDataFolder {
            get {
                return ResourceManager.GetString("ChooseCaseDataFolder", resourceCulture);
            }
        }
        
        internal static string ChooseColumns {
            get {
                return ResourceManager.GetString("ChooseColumns", resourceCulture);
            }
        }
        
        internal static string ChooseDesirableExtractionFilesCountAndGrouping {
            get {
                return ResourceManager.GetString("ChooseDesirableExtractionFilesCountAndGrouping", resourceCulture);
            }
        }
        
        internal static string ChooseHowImagesWillBePresentedInReport {
            get {
                return ResourceManager.GetString("ChooseHowImagesWillBePresentedInReport", resourceCulture);
            }
        }
        
        internal static string ChoosePlacesToSearchProfiles {
            get {
                return ResourceManager.GetString("ChoosePlacesToSearchProfiles", resourceCulture);
            }
        }
        
        internal static string ChooseType {
            get {
                return ResourceManager.GetString("ChooseType", resourceCulture);
            }
        }
        
        internal static string ChunkSize {
            get {
                return ResourceManager.GetString("ChunkSize", resourceCulture);
            }
        }
        
        internal static string City {
            get {
                return ResourceManager.GetString("City", resourceCulture);
            }
        }
        
        internal static string CleaningupAnalysisResults {
            get {
                return ResourceManager.GetString("CleaningupAnalysisResults", resourceCulture);
            }
        }
        
        internal static string ClickOnFinishButtonToStartCreatingReport {
            get {
                return ResourceManager.GetString("ClickOnFinishButtonToStartCreatingReport", resourceCulture);
            }
        }
        
        internal static string ClosingCase {
            get {
                return ResourceManager.GetString("ClosingCase", resourceCulture);
            }
        }
        
        internal static string CloudApplicationsCategoryName {
            get {
                return ResourceManager.GetString("CloudApplicationsCategoryName", resourceCulture);
            }
        }
        
        internal static string CloudAuthenticationGoogleConsentScreen {
            get {
                return ResourceManager.GetString("CloudAuthenticationGoogleConsentScreen", resourceCulture);
            }
        }
        
        internal static string CloudAuthenticationGoogleRefreshToken {
            get {
                return ResourceManager.GetString("CloudAuthenticationGoogleRefreshToken", resourceCulture);
            }
        }
        
        internal static string CloudAuthenticationICloudCookies {
            get {
                return ResourceManager.GetString("CloudAuthenticationICloudCookies", resourceCulture);
            }
        }
        
        internal static string CloudAuthenticationICloudLoginPassword {
            get {
                return ResourceManager.GetString("CloudAuthenticationICloudLoginPassword", resourceCulture);
            }
        }
        
        internal static string CloudBackupAlreadyExists {
            get {
                return ResourceManager.GetString("CloudBackupAlreadyExists", resourceCulture);
            }
        }
        
        internal static string CloudCapabilityBackupFiles {
            get {
                return ResourceManager.GetString("CloudCapabilityBackupFiles", resourceCulture);
            }
        }
        
        internal static string CloudCapabilityBackupInfo {
            get {
                return ResourceManager.GetString("CloudCapabilityBackupInfo", resourceCulture);
            }
        }
        
        internal static string CloudCapabilityCalendar {
            get {
                return ResourceManager.GetString("CloudCapabilityCalendar", resourceCulture);
            }
        }
        
        internal static string CloudCapabilityDevicesWithBackup {
            get {
                return ResourceManager.GetString("CloudCapabilityDevicesWithBackup", resourceCulture);
            }
        }
        
        internal static string CloudCapabilityFilesFromGDrive {
            get {
                return ResourceManager.GetString("CloudCapabilityFilesFromGDrive", resourceCulture);
            }
        }
        
        internal static string CloudCapabilityFindMyiPhone {
            get {
                return ResourceManager.GetString("CloudCapabilityFindMyiPhone", resourceCulture);
            }
        }
        
        internal static string CloudCapabilityMetainfoAboutFiles {
            get {
                return ResourceManager.GetString("CloudCapabilityMetainfoAboutFiles", resourceCulture);
            }
        }
        
        internal static string CloudCapabilityPages {
            get {
                return ResourceManager.GetString("CloudCapabilityPages", resourceCulture);
            }
        }
        
        internal static string CloudCapabilityUseiTunesFormat {
            get {
                return ResourceManager.GetString("CloudCapabilityUseiTunesFormat", resourceCulture);
            }
        }
        
        internal static string CloudCapabilityUserInfo {
            get {
                return ResourceManager.GetString("CloudCapabilityUserInfo", resourceCulture);
            }
        }
        
        internal static string CloudFiles {
            get {
                return ResourceManager.GetString("CloudFiles", resourceCulture);
            }
        }
        
        internal static string CloudFilesList {
            get {
                return ResourceManager.GetString("CloudFilesList", resourceCulture);
            }
        }
        
        internal static string CloudImagerSelectImageFolderPlaceDlgTitle {
            get {
                return ResourceManager.GetString("CloudImagerSelectImageFolderPlaceDlgTitle", resourceCulture);
            }
        }
        
        internal static string CloudImagerTaskName {
            get {
                return ResourceManager.GetString("CloudImagerTaskName", resourceCulture);
            }
        }
        
        internal static string CloudServices {
            get {
                return ResourceManager.GetString("CloudServices", resourceCulture);
            }
        }
        
        internal static string CloudServicesLiveRam {
            get {
                return ResourceManager.GetString("CloudServicesLiveRam", resourceCulture);
            }
        }
        
        internal static string ColorAqua {
            get {
                return ResourceManager.GetString("ColorAqua", resourceCulture);
            }
        }
        
        internal static string ColorBlack {
            get {
                return ResourceManager.GetString("ColorBlack", resourceCulture);
            }
        }
        
        internal static string ColorBlue {
            get {
                return ResourceManager.GetString("ColorBlue", resourceCulture);
            }
        }
        
        internal static string ColorFuchsia {
            get {
                return ResourceManager.GetString("ColorFuchsia", resourceCulture);
            }
        }
        
        internal static string ColorGray {
            get {
                return ResourceManager.GetString("ColorGray", resourceCulture);
            }
        }
        
        internal static string ColorGreen {
            get {
                return ResourceManager.GetString("ColorGreen", resourceCulture);
            }
        }
        
        internal static string ColorLime {
            get {
                return ResourceManager.GetString("ColorLime", resourceCulture);
            }
        }
        
        internal static string ColorMaroon {
            get {
                return ResourceManager.GetString("ColorMaroon", resourceCulture);
            }
        }
        
        internal static string ColorNavy {
            get {
                return ResourceManager.GetString("ColorNavy", resourceCulture);
            }
        }
        
        internal static string ColorOlive {
            get {
                return ResourceManager.GetString("ColorOlive", resourceCulture);
            }
        }
        
        internal static string ColorPurple {
            get {
                return ResourceManager.GetString("ColorPurple", resourceCulture);
            }
        }
        
        internal static string ColorRed {
            get {
                return ResourceManager.GetString("ColorRed", resourceCulture);
            }
        }
        
        internal static string ColorSilver {
            get {
                return ResourceManager.GetString("ColorSilver", resourceCulture);
            }
        }
        
        internal static string ColorSpaceProperty {
            get {
                return ResourceManager.GetString("ColorSpaceProperty", resourceCulture);
            }
        }
        
        internal static string ColorTeal {
            get {
                return ResourceManager.GetString("ColorTeal", resourceCulture);
            }
        }
        
        internal static string ColorWhite {
            get {
                return ResourceManager.GetString("ColorWhite", resourceCulture);
            }
        }
        
        internal static string ColorYellow {
            get {
                return ResourceManager.GetString("ColorYellow", resourceCulture);
            }
        }
        
        internal static string ColumnDocumentTextPreview {
            get {
                return ResourceManager.GetString("ColumnDocumentTextPreview", resourceCulture);
            }
        }
        
        internal static string ColumnHeaderAreaName {
            get {
                return ResourceManager.GetString("ColumnHeaderAreaName", resourceCulture);
            }
        }
        
        internal static string ColumnHeaderArtifactType {
            get {
                return ResourceManager.GetString("ColumnHeaderArtifactType", resourceCulture);
            }
        }
        
        internal static string ColumnHeaderCameraManufacturer {
            get {
                return ResourceManager.GetString("ColumnHeaderCameraManufacturer", resourceCulture);
            }
        }
        
        internal static string ColumnHeaderCameraName {
            get {
                return ResourceManager.GetString("ColumnHeaderCameraName", resourceCulture);
            }
        }
        
        internal static string ColumnHeaderDataSource {
            get {
                return ResourceManager.GetString("ColumnHeaderDataSource", resourceCulture);
            }
        }
        
        internal static string ColumnHeaderFileAccessTimeUTC {
            get {
                return ResourceManager.GetString("ColumnHeaderFileAccessTimeUTC", resourceCulture);
            }
        }
        
        internal static string ColumnHeaderFileBackupTimeUTC {
            get {
                return ResourceManager.GetString("ColumnHeaderFileBackupTimeUTC", resourceCulture);
            }
        }
        
        internal static string ColumnHeaderFileCreationTimeUtc {
            get {
                return ResourceManager.GetString("ColumnHeaderFileCreationTimeUtc", resourceCulture);
            }
        }
        
        internal static string ColumnHeaderFileDeletionTimeUTC {
            get {
                return ResourceManager.GetString("ColumnHeaderFileDeletionTimeUTC", resourceCulture);
            }
        }
        
        internal static string ColumnHeaderFileEntryChangeTimeUTC {
            get {
                return ResourceManager.GetString("ColumnHeaderFileEntryChangeTimeUTC", resourceCulture);
            }
        }
        
        internal static string ColumnHeaderFileModificationTimeUtc {
            get {
                return ResourceManager.GetString("ColumnHeaderFileModificationTimeUtc", resourceCulture);
            }
        }
        
        internal static string ColumnHeaderFileName {
            get {
                return ResourceManager.GetString("ColumnHeaderFileName", resourceCulture);
            }
        }
        
        internal static string ColumnHeaderFilePath {
            get {
                return ResourceManager.GetString("ColumnHeaderFilePath", resourceCulture);
            }
        }
        
        internal static string ColumnHeaderFileSizeInBytes {
            get {
                return ResourceManager.GetString("ColumnHeaderFileSizeInBytes", resourceCulture);
            }
        }
        
        internal static string ColumnHeaderFileType {
            get {
                return ResourceManager.GetString("ColumnHeaderFileType", resourceCulture);
            }
        }
        
        internal static string ColumnHeaderIsAlive {
            get {
                return ResourceManager.GetString("ColumnHeaderIsAlive", resourceCulture);
            }
        }
        
        internal static string ColumnHeaderLatitude {
            get {
                return ResourceManager.GetString("ColumnHeaderLatitude", resourceCulture);
            }
        }
        
        internal static string ColumnHeaderLongitude {
            get {
                return ResourceManager.GetString("ColumnHeaderLongitude", resourceCulture);
            }
        }
        
        internal static string ColumnHeaderMftFileAccessTimeUTC {
            get {
                return ResourceManager.GetString("ColumnHeaderMftFileAccessTimeUTC", resourceCulture);
            }
        }
        
        internal static string ColumnHeaderMftFileCreationTimeUtc {
            get {
                return ResourceManager.GetString("ColumnHeaderMftFileCreationTimeUtc", resourceCulture);
            }
        }
        
        internal static string ColumnHeaderMftFileEntryChangeTimeUTC {
            get {
                return ResourceManager.GetString("ColumnHeaderMftFileEntryChangeTimeUTC", resourceCulture);
            }
        }
        
        internal static string ColumnHeaderMftFileModificationTimeUtc {
            get {
                return ResourceManager.GetString("ColumnHeaderMftFileModificationTimeUtc", resourceCulture);
            }
        }
        
        internal static string ColumnHeaderPlaceName {
            get {
                return ResourceManager.GetString("ColumnHeaderPlaceName", resourceCulture);
            }
        }
        
        internal static string ColumnHeaderProcess {
            get {
                return ResourceManager.GetString("ColumnHeaderProcess", resourceCulture);
            }
        }
        
        internal static string ColumnHeaderSaveDate {
            get {
                return ResourceManager.GetString("ColumnHeaderSaveDate", resourceCulture);
            }
        }
        
        internal static string ColumnHeaderSha1 {
            get {
                return ResourceManager.GetString("ColumnHeaderSha1", resourceCulture);
            }
        }
        
        internal static string ColumnHeaderTimeLocal {
            get {
                return ResourceManager.GetString("ColumnHeaderTimeLocal", resourceCulture);
            }
        }
        
        internal static string ColumnHeaderTimePosition {
            get {
                return ResourceManager.GetString("ColumnHeaderTimePosition", resourceCulture);
            }
        }
        
        internal static string ColumnHeaderTimeUtc {
            get {
                return ResourceManager.GetString("ColumnHeaderTimeUtc", resourceCulture);
            }
        }
        
        internal static string ColumnHeaderZoom {
            get {
                return ResourceManager.GetString("ColumnHeaderZoom", resourceCulture);
            }
        }
        
        internal static string ColumnPictureDetectorsResult {
            get {
                return ResourceManager.GetString("ColumnPictureDetectorsResult", resourceCulture);
            }
        }
        
        internal static string ColumnPictureElapsedSeconds {
            get {
                return ResourceManager.GetString("ColumnPictureElapsedSeconds", resourceCulture);
            }
        }
        
        internal static string ColumnPictureHeight {
            get {
                return ResourceManager.GetString("ColumnPictureHeight", resourceCulture);
            }
        }
        
        internal static string ColumnPictureIsPorn {
            get {
                return ResourceManager.GetString("ColumnPictureIsPorn", resourceCulture);
            }
        }
        
        internal static string ColumnPictureIsSavedToDb {
            get {
                return ResourceManager.GetString("ColumnPictureIsSavedToDb", resourceCulture);
            }
        }
        
        internal static string ColumnPictureRecognizedFacesCount {
            get {
                return ResourceManager.GetString("ColumnPictureRecognizedFacesCount", resourceCulture);
            }
        }
        
        internal static string ColumnPictureRecognizedText {
            get {
                return ResourceManager.GetString("ColumnPictureRecognizedText", resourceCulture);
            }
        }
        
        internal static string ColumnPictureWidth {
            get {
                return ResourceManager.GetString("ColumnPictureWidth", resourceCulture);
            }
        }
        
        internal static string CommentCount {
            get {
                return ResourceManager.GetString("CommentCount", resourceCulture);
            }
        }
        
        internal static string Comments {
            get {
                return ResourceManager.GetString("Comments", resourceCulture);
            }
        }
        
        internal static string CommentsProperty {
            get {
                return ResourceManager.GetString("CommentsProperty", resourceCulture);
            }
        }
        
        internal static string CommonFormats {
            get {
                return ResourceManager.GetString("CommonFormats", resourceCulture);
            }
        }
        
        internal static string CommonInformation {
            get {
                return ResourceManager.GetString("CommonInformation", resourceCulture);
            }
        }
        
        internal static string CommonPath {
            get {
                return ResourceManager.GetString("CommonPath", resourceCulture);
            }
        }
        
        internal static string Communications {
            get {
                return ResourceManager.GetString("Communications", resourceCulture);
            }
        }
        
        internal static string CommunicationsCount {
            get {
                return ResourceManager.GetString("CommunicationsCount", resourceCulture);
            }
        }
        
        internal static string CompanyProperty {
            get {
                return ResourceManager.GetString("CompanyProperty", resourceCulture);
            }
        }
        
        internal static string Complexity {
            get {
                return ResourceManager.GetString("Complexity", resourceCulture);
            }
        }
        
        internal static string ComponentsConfigurationProperty {
            get {
                return ResourceManager.GetString("ComponentsConfigurationProperty", resourceCulture);
            }
        }
        
        internal static string CompressedBitsPerPixelProperty {
            get {
                return ResourceManager.GetString("CompressedBitsPerPixelProperty", resourceCulture);
            }
        }
        
        internal static string CompressionFlag {
            get {
                return ResourceManager.GetString("CompressionFlag", resourceCulture);
            }
        }
        
        internal static string CompressionLevel {
            get {
                return ResourceManager.GetString("CompressionLevel", resourceCulture);
            }
        }
        
        internal static string CompressionProperty {
            get {
                return ResourceManager.GetString("CompressionProperty", resourceCulture);
            }
        }
        
        internal static string ComputerNameFilterName {
            get {
                return ResourceManager.GetString("ComputerNameFilterName", resourceCulture);
            }
        }
        
        internal static string ConfirmAuthorizationOnAndroidDevice {
            get {
                return ResourceManager.GetString("ConfirmAuthorizationOnAndroidDevice", resourceCulture);
            }
        }
        
        internal static string ConfirmStartBackupProcessOnAndroidDevice {
            get {
                return ResourceManager.GetString("ConfirmStartBackupProcessOnAndroidDevice", resourceCulture);
            }
        }
        
        internal static string ConnectAndroidDeviceInstuction {
            get {
                return ResourceManager.GetString("ConnectAndroidDeviceInstuction", resourceCulture);
            }
        }
        
        internal static string ConnectAppleDeviceInstuction {
            get {
                return ResourceManager.GetString("ConnectAppleDeviceInstuction", resourceCulture);
            }
        }
        
        internal static string ConnectingToTencentServer {
            get {
                return ResourceManager.GetString("ConnectingToTencentServer", resourceCulture);
            }
        }
        
        internal static string ConnectionGraph {
            get {
                return ResourceManager.GetString("ConnectionGraph", resourceCulture);
            }
        }
    }
}
