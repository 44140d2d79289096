namespace EvidenceCenter.Properties {
    internal partial class Terms {
        internal static string HostName {
            get {
                return ResourceManager.GetString("HostName", resourceCulture);
            }
        }

        internal static string HostNameFilterName {
            get {
                return ResourceManager.GetString("HostNameFilterName", resourceCulture);
            }
        }

        internal static string HowToEnterLicenseCode {
            get {
                return ResourceManager.GetString("HowToEnterLicenseCode", resourceCulture);
            }
        }

        internal static string HowToQuickStart {
            get {
                return ResourceManager.GetString("HowToQuickStart", resourceCulture);
            }
        }

        internal static string HttpHeaders {
            get {
                return ResourceManager.GetString("HttpHeaders", resourceCulture);
            }
        }

        internal static string ICQ {
            get {
                return ResourceManager.GetString("ICQ", resourceCulture);
            }
        }

        internal static string Id {
            get {
                return ResourceManager.GetString("Id", resourceCulture);
            }
        }

        internal static string IDateTimeProperty {
            get {
                return ResourceManager.GetString("IDateTimeProperty", resourceCulture);
            }
        }

        internal static string Identities {
            get {
                return ResourceManager.GetString("Identities", resourceCulture);
            }
        }

        internal static string ImageChecksumXYZ {
            get {
                return ResourceManager.GetString("ImageChecksumXYZ", resourceCulture);
            }
        }

        internal static string ImageDescriptionProperty {
            get {
                return ResourceManager.GetString("ImageDescriptionProperty", resourceCulture);
            }
        }

        internal static string ImageFilterMobileBackup {
            get {
                return ResourceManager.GetString("ImageFilterMobileBackup", resourceCulture);
            }
        }

        internal static string ImageFilterOpenFile {
            get {
                return ResourceManager.GetString("ImageFilterOpenFile", resourceCulture);
            }
        }

        internal static string ImageHeightProperty {
            get {
                return ResourceManager.GetString("ImageHeightProperty", resourceCulture);
            }
        }

        internal static string ImageSavedToDbProperty {
            get {
                return ResourceManager.GetString("ImageSavedToDbProperty", resourceCulture);
            }
        }

        internal static string ImagesFoundX {
            get {
                return ResourceManager.GetString("ImagesFoundX", resourceCulture);
            }
        }

        internal static string ImageUniqueIDProperty {
            get {
                return ResourceManager.GetString("ImageUniqueIDProperty", resourceCulture);
            }
        }

        internal static string ImageWidthProperty {
            get {
                return ResourceManager.GetString("ImageWidthProperty", resourceCulture);
            }
        }

        internal static string ImArtifactType_Bookmark {
            get {
                return ResourceManager.GetString("ImArtifactType_Bookmark", resourceCulture);
            }
        }

        internal static string ImArtifactType_Call {
            get {
                return ResourceManager.GetString("ImArtifactType_Call", resourceCulture);
            }
        }

        internal static string ImArtifactType_Chat {
            get {
                return ResourceManager.GetString("ImArtifactType_Chat", resourceCulture);
            }
        }

        internal static string ImArtifactType_ContactListAction {
            get {
                return ResourceManager.GetString("ImArtifactType_ContactListAction", resourceCulture);
            }
        }

        internal static string ImArtifactType_Favorites {
            get {
                return ResourceManager.GetString("ImArtifactType_Favorites", resourceCulture);
            }
        }

        internal static string ImArtifactType_FileTransfer {
            get {
                return ResourceManager.GetString("ImArtifactType_FileTransfer", resourceCulture);
            }
        }

        internal static string ImArtifactType_GameInvitation {
            get {
                return ResourceManager.GetString("ImArtifactType_GameInvitation", resourceCulture);
            }
        }

        internal static string ImArtifactType_GeoLocation {
            get {
                return ResourceManager.GetString("ImArtifactType_GeoLocation", resourceCulture);
            }
        }

        internal static string ImArtifactType_Message {
            get {
                return ResourceManager.GetString("ImArtifactType_Message", resourceCulture);
            }
        }

        internal static string ImArtifactType_Other {
            get {
                return ResourceManager.GetString("ImArtifactType_Other", resourceCulture);
            }
        }

        internal static string ImArtifactType_PictureTransfer {
            get {
                return ResourceManager.GetString("ImArtifactType_PictureTransfer", resourceCulture);
            }
        }

        internal static string ImArtifactType_Preference {
            get {
                return ResourceManager.GetString("ImArtifactType_Preference", resourceCulture);
            }
        }

        internal static string ImArtifactType_Sms {
            get {
                return ResourceManager.GetString("ImArtifactType_Sms", resourceCulture);
            }
        }

        internal static string ImArtifactType_StatusChange {
            get {
                return ResourceManager.GetString("ImArtifactType_StatusChange", resourceCulture);
            }
        }

        internal static string ImArtifactType_Url {
            get {
                return ResourceManager.GetString("ImArtifactType_Url", resourceCulture);
            }
        }

        internal static string ImArtifactType_VideoCall {
            get {
                return ResourceManager.GetString("ImArtifactType_VideoCall", resourceCulture);
            }
        }

        internal static string ImArtifactType_VideoTransfer {
            get {
                return ResourceManager.GetString("ImArtifactType_VideoTransfer", resourceCulture);
            }
        }

        internal static string ImArtifactType_VoiceMail {
            get {
                return ResourceManager.GetString("ImArtifactType_VoiceMail", resourceCulture);
            }
        }

        internal static string Importance {
            get {
                return ResourceManager.GetString("Importance", resourceCulture);
            }
        }

        internal static string ImportanceHigh {
            get {
                return ResourceManager.GetString("ImportanceHigh", resourceCulture);
            }
        }

        internal static string ImportanceLow {
            get {
                return ResourceManager.GetString("ImportanceLow", resourceCulture);
            }
        }

        internal static string ImportanceNormal {
            get {
                return ResourceManager.GetString("ImportanceNormal", resourceCulture);
            }
        }

        internal static string ImprovingPicturesResolutionAndDoingExtractionAgain {
            get {
                return ResourceManager.GetString("ImprovingPicturesResolutionAndDoingExtractionAgain", resourceCulture);
            }
        }

        internal static string Incoming {
            get {
                return ResourceManager.GetString("Incoming", resourceCulture);
            }
        }

        internal static string IncorrectFeaturesFile {
            get {
                return ResourceManager.GetString("IncorrectFeaturesFile", resourceCulture);
            }
        }

        internal static string IncorrectOptions {
            get {
                return ResourceManager.GetString("IncorrectOptions", resourceCulture);
            }
        }

        internal static string IncorrectPassword {
            get {
                return ResourceManager.GetString("IncorrectPassword", resourceCulture);
            }
        }

        internal static string IncorrectSearchFile {
            get {
                return ResourceManager.GetString("IncorrectSearchFile", resourceCulture);
            }
        }

        internal static string Index {
            get {
                return ResourceManager.GetString("Index", resourceCulture);
            }
        }

        internal static string IndexDefinesTheListingOrder {
            get {
                return ResourceManager.GetString("IndexDefinesTheListingOrder", resourceCulture);
            }
        }

        internal static string IndexingData {
            get {
                return ResourceManager.GetString("IndexingData", resourceCulture);
            }
        }

        internal static string InitializingDataSource0 {
            get {
                return ResourceManager.GetString("InitializingDataSource0", resourceCulture);
            }
        }

        internal static string InitializingFaceDetectionTask {
            get {
                return ResourceManager.GetString("InitializingFaceDetectionTask", resourceCulture);
            }
        }

        internal static string InitializingKeyFrameExtractionTask {
            get {
                return ResourceManager.GetString("InitializingKeyFrameExtractionTask", resourceCulture);
            }
        }

        internal static string InitializingTextDetectionTask {
            get {
                return ResourceManager.GetString("InitializingTextDetectionTask", resourceCulture);
            }
        }

        internal static string InProcessOfSettingPassword {
            get {
                return ResourceManager.GetString("InProcessOfSettingPassword", resourceCulture);
            }
        }

        internal static string InReplyToScreenName {
            get {
                return ResourceManager.GetString("InReplyToScreenName", resourceCulture);
            }
        }

        internal static string InReplyToStatusId {
            get {
                return ResourceManager.GetString("InReplyToStatusId", resourceCulture);
            }
        }

        internal static string InReplyToUserId {
            get {
                return ResourceManager.GetString("InReplyToUserId", resourceCulture);
            }
        }

        internal static string InsertedUsbKeyId {
            get {
                return ResourceManager.GetString("InsertedUsbKeyId", resourceCulture);
            }
        }

        internal static string InstalledApplicationAccountFilterName {
            get {
                return ResourceManager.GetString("InstalledApplicationAccountFilterName", resourceCulture);
            }
        }

        internal static string InstalledApplicationNameFilterName {
            get {
                return ResourceManager.GetString("InstalledApplicationNameFilterName", resourceCulture);
            }
        }

        internal static string InstalledApplications {
            get {
                return ResourceManager.GetString("InstalledApplications", resourceCulture);
            }
        }

        internal static string InstalledApplicationsProperty {
            get {
                return ResourceManager.GetString("InstalledApplicationsProperty", resourceCulture);
            }
        }

        internal static string InstalledApplicationVersionFilterName {
            get {
                return ResourceManager.GetString("InstalledApplicationVersionFilterName", resourceCulture);
            }
        }

        internal static string InstalledPlugins {
            get {
                return ResourceManager.GetString("InstalledPlugins", resourceCulture);
            }
        }

        internal static string InstallTimeUtc {
            get {
                return ResourceManager.GetString("InstallTimeUtc", resourceCulture);
            }
        }

        internal static string InstallUninstallLogEvent {
            get {
                return ResourceManager.GetString("InstallUninstallLogEvent", resourceCulture);
            }
        }

        internal static string InstantMessengers {
            get {
                return ResourceManager.GetString("InstantMessengers", resourceCulture);
            }
        }

        internal static string InstantMessengersLiveRam {
            get {
                return ResourceManager.GetString("InstantMessengersLiveRam", resourceCulture);
            }
        }

        internal static string InterfaceId {
            get {
                return ResourceManager.GetString("InterfaceId", resourceCulture);
            }
        }

        internal static string Interlocutor {
            get {
                return ResourceManager.GetString("Interlocutor", resourceCulture);
            }
        }

        internal static string InterlocutorHash {
            get {
                return ResourceManager.GetString("InterlocutorHash", resourceCulture);
            }
        }

        internal static string InterlocutorUID {
            get {
                return ResourceManager.GetString("InterlocutorUID", resourceCulture);
            }
        }

        internal static string InternalFromIp {
            get {
                return ResourceManager.GetString("InternalFromIp", resourceCulture);
            }
        }

        internal static string InternalToIp {
            get {
                return ResourceManager.GetString("InternalToIp", resourceCulture);
            }
        }

        internal static string InvalidAddress {
            get {
                return ResourceManager.GetString("InvalidAddress", resourceCulture);
            }
        }

        internal static string InvalidNumber {
            get {
                return ResourceManager.GetString("InvalidNumber", resourceCulture);
            }
        }

        internal static string InvalidRegularExpression {
            get {
                return ResourceManager.GetString("InvalidRegularExpression", resourceCulture);
            }
        }

        internal static string InvalidSearchFolder {
            get {
                return ResourceManager.GetString("InvalidSearchFolder", resourceCulture);
            }
        }

        internal static string InvalidTaskStatus0 {
            get {
                return ResourceManager.GetString("InvalidTaskStatus0", resourceCulture);
            }
        }

        internal static string InvalidValue {
            get {
                return ResourceManager.GetString("InvalidValue", resourceCulture);
            }
        }

        internal static string IOSSms {
            get {
                return ResourceManager.GetString("IOSSms", resourceCulture);
            }
        }

        internal static string IOsVersion {
            get {
                return ResourceManager.GetString("IOsVersion", resourceCulture);
            }
        }

        internal static string IpAddress {
            get {
                return ResourceManager.GetString("IpAddress", resourceCulture);
            }
        }

        internal static string IpAddressAssignedByDhcp {
            get {
                return ResourceManager.GetString("IpAddressAssignedByDhcp", resourceCulture);
            }
        }

        internal static string IpAddressFilterName {
            get {
                return ResourceManager.GetString("IpAddressFilterName", resourceCulture);
            }
        }

        internal static string IpConnection {
            get {
                return ResourceManager.GetString("IpConnection", resourceCulture);
            }
        }

        internal static string IpConnections {
            get {
                return ResourceManager.GetString("IpConnections", resourceCulture);
            }
        }

        internal static string IpConnectionTimeFilterName {
            get {
                return ResourceManager.GetString("IpConnectionTimeFilterName", resourceCulture);
            }
        }

        internal static string IpCountry {
            get {
                return ResourceManager.GetString("IpCountry", resourceCulture);
            }
        }

        internal static string IpDefaultGatewayFilterName {
            get {
                return ResourceManager.GetString("IpDefaultGatewayFilterName", resourceCulture);
            }
        }

        internal static string IPhoneAndIPad {
            get {
                return ResourceManager.GetString("IPhoneAndIPad", resourceCulture);
            }
        }

        internal static string IPhoneAndIPadAnalyzer {
            get {
                return ResourceManager.GetString("IPhoneAndIPadAnalyzer", resourceCulture);
            }
        }

        internal static string IsBluetoothHiddenDescription {
            get {
                return ResourceManager.GetString("IsBluetoothHiddenDescription", resourceCulture);
            }
        }

        internal static string IsBuiltIn {
            get {
                return ResourceManager.GetString("IsBuiltIn", resourceCulture);
            }
        }

        internal static string IsDeleted {
            get {
                return ResourceManager.GetString("IsDeleted", resourceCulture);
            }
        }

        internal static string IsDeletedItem {
            get {
                return ResourceManager.GetString("IsDeletedItem", resourceCulture);
            }
        }

        internal static string IsDisabled {
            get {
                return ResourceManager.GetString("IsDisabled", resourceCulture);
            }
        }

        internal static string IsDisabledDescription {
            get {
                return ResourceManager.GetString("IsDisabledDescription", resourceCulture);
            }
        }

        internal static string IsDisabledFilterName {
            get {
                return ResourceManager.GetString("IsDisabledFilterName", resourceCulture);
            }
        }

        internal static string IsDraft {
            get {
                return ResourceManager.GetString("IsDraft", resourceCulture);
            }
        }

        internal static string IsEncrypted {
            get {
                return ResourceManager.GetString("IsEncrypted", resourceCulture);
            }
        }

        internal static string IsFriend {
            get {
                return ResourceManager.GetString("IsFriend", resourceCulture);
            }
        }

        internal static string IsHidden {
            get {
                return ResourceManager.GetString("IsHidden", resourceCulture);
            }
        }

        internal static string IsHiddenDescription {
            get {
                return ResourceManager.GetString("IsHiddenDescription", resourceCulture);
            }
        }

        internal static string IsHiddenFilterName {
            get {
                return ResourceManager.GetString("IsHiddenFilterName", resourceCulture);
            }
        }

        internal static string IsJournalItem {
            get {
                return ResourceManager.GetString("IsJournalItem", resourceCulture);
            }
        }

        internal static string ISOSpeedRatingsProperty {
            get {
                return ResourceManager.GetString("ISOSpeedRatingsProperty", resourceCulture);
            }
        }

        internal static string IsPersonalHotspot {
            get {
                return ResourceManager.GetString("IsPersonalHotspot", resourceCulture);
            }
        }

        internal static string IsPersonalHotspotDescription {
            get {
                return ResourceManager.GetString("IsPersonalHotspotDescription", resourceCulture);
            }
        }

        internal static string IsPersonalHotspotFilterName {
            get {
                return ResourceManager.GetString("IsPersonalHotspotFilterName", resourceCulture);
            }
        }

        internal static string IsPornProperty {
            get {
                return ResourceManager.GetString("IsPornProperty", resourceCulture);
            }
        }

        internal static string IsProcessMalware {
            get {
                return ResourceManager.GetString("IsProcessMalware", resourceCulture);
            }
        }

        internal static string IsProcessNameSuspicious {
            get {
                return ResourceManager.GetString("IsProcessNameSuspicious", resourceCulture);
            }
        }

        internal static string IsTemporarilyDisabled {
            get {
                return ResourceManager.GetString("IsTemporarilyDisabled", resourceCulture);
            }
        }

        internal static string IsTemporarilyDisabledDescription {
            get {
                return ResourceManager.GetString("IsTemporarilyDisabledDescription", resourceCulture);
            }
        }

        internal static string IsTemporarilyDisabledFilterName {
            get {
                return ResourceManager.GetString("IsTemporarilyDisabledFilterName", resourceCulture);
            }
        }

        internal static string IsWiFiHiddenDescription {
            get {
                return ResourceManager.GetString("IsWiFiHiddenDescription", resourceCulture);
            }
        }

        internal static string ItemListWillNotBeShownWaitDbOperationToBeCompleted {
            get {
                return ResourceManager.GetString("ItemListWillNotBeShownWaitDbOperationToBeCompleted", resourceCulture);
            }
        }

        internal static string ItemName {
            get {
                return ResourceManager.GetString("ItemName", resourceCulture);
            }
        }

        internal static string ItemNotCached {
            get {
                return ResourceManager.GetString("ItemNotCached", resourceCulture);
            }
        }

        internal static string ItemProperties {
            get {
                return ResourceManager.GetString("ItemProperties", resourceCulture);
            }
        }

        internal static string ItemsList {
            get {
                return ResourceManager.GetString("ItemsList", resourceCulture);
            }
        }

        internal static string ItemsListShownItemsFormatXY {
            get {
                return ResourceManager.GetString("ItemsListShownItemsFormatXY", resourceCulture);
            }
        }

        internal static string ItemValue {
            get {
                return ResourceManager.GetString("ItemValue", resourceCulture);
            }
        }

        internal static string ITunesBackup {
            get {
                return ResourceManager.GetString("ITunesBackup", resourceCulture);
            }
        }

        internal static string ITunesEncryptedBackup {
            get {
                return ResourceManager.GetString("ITunesEncryptedBackup", resourceCulture);
            }
        }

        internal static string ITunesServiceIsUnavailable {
            get {
                return ResourceManager.GetString("ITunesServiceIsUnavailable", resourceCulture);
            }
        }

        internal static string ITunesVersion {
            get {
                return ResourceManager.GetString("ITunesVersion", resourceCulture);
            }
        }

        internal static string JPEGInterchangeFormatLengthProperty {
            get {
                return ResourceManager.GetString("JPEGInterchangeFormatLengthProperty", resourceCulture);
            }
        }

        internal static string JPEGInterchangeFormatProperty {
            get {
                return ResourceManager.GetString("JPEGInterchangeFormatProperty", resourceCulture);
            }
        }

        internal static string JSObjectNotation {
            get {
                return ResourceManager.GetString("JSObjectNotation", resourceCulture);
            }
        }

        internal static string JumpList {
            get {
                return ResourceManager.GetString("JumpList", resourceCulture);
            }
        }

        internal static string Jumplists {
            get {
                return ResourceManager.GetString("Jumplists", resourceCulture);
            }
        }

        internal static string JumplistsAndLnk {
            get {
                return ResourceManager.GetString("JumplistsAndLnk", resourceCulture);
            }
        }

        internal static string Key {
            get {
                return ResourceManager.GetString("Key", resourceCulture);
            }
        }

        internal static string KeyFilterName {
            get {
                return ResourceManager.GetString("KeyFilterName", resourceCulture);
            }
        }

        internal static string KeyFrameExtraction {
            get {
                return ResourceManager.GetString("KeyFrameExtraction", resourceCulture);
            }
        }

        internal static string KeyFramesExtractedX {
            get {
                return ResourceManager.GetString("KeyFramesExtractedX", resourceCulture);
            }
        }

        internal static string KeyIsNotValid {
            get {
                return ResourceManager.GetString("KeyIsNotValid", resourceCulture);
            }
        }

        internal static string KeyOfTheCookie {
            get {
                return ResourceManager.GetString("KeyOfTheCookie", resourceCulture);
            }
        }

        internal static string KeyPathFilterName {
            get {
                return ResourceManager.GetString("KeyPathFilterName", resourceCulture);
            }
        }

        internal static string Keywords {
            get {
                return ResourceManager.GetString("Keywords", resourceCulture);
            }
        }

        internal static string KeywordsDescription {
            get {
                return ResourceManager.GetString("KeywordsDescription", resourceCulture);
            }
        }

        internal static string Kilobytes {
            get {
                return ResourceManager.GetString("Kilobytes", resourceCulture);
            }
        }

        internal static string Kind {
            get {
                return ResourceManager.GetString("Kind", resourceCulture);
            }
        }

        internal static string Label {
            get {
                return ResourceManager.GetString("Label", resourceCulture);
            }
        }

        internal static string Labels {
            get {
                return ResourceManager.GetString("Labels", resourceCulture);
            }
        }

        internal static string LanConnections {
            get {
                return ResourceManager.GetString("LanConnections", resourceCulture);
            }
        }

        internal static string Languages {
            get {
                return ResourceManager.GetString("Languages", resourceCulture);
            }
        }

        internal static string LastAccessed {
            get {
                return ResourceManager.GetString("LastAccessed", resourceCulture);
            }
        }

        internal static string LastAccessedTimeUtc {
            get {
                return ResourceManager.GetString("LastAccessedTimeUtc", resourceCulture);
            }
        }

        internal static string LastApplicationExecutedTime {
            get {
                return ResourceManager.GetString("LastApplicationExecutedTime", resourceCulture);
            }
        }

        internal static string LastArrivalTimeUtc {
            get {
                return ResourceManager.GetString("LastArrivalTimeUtc", resourceCulture);
            }
        }

        internal static string LastAuthor {
            get {
                return ResourceManager.GetString("LastAuthor", resourceCulture);
            }
        }

        internal static string LastAuthorProperty {
            get {
                return ResourceManager.GetString("LastAuthorProperty", resourceCulture);
            }
        }

        internal static string LastAutoConnectionTimeUtc {
            get {
                return ResourceManager.GetString("LastAutoConnectionTimeUtc", resourceCulture);
            }
        }

        internal static string LastAvatarModifiedTime {
            get {
                return ResourceManager.GetString("LastAvatarModifiedTime", resourceCulture);
            }
        }

        internal static string LastAvatarModifiedTimeDescription {
            get {
                return ResourceManager.GetString("LastAvatarModifiedTimeDescription", resourceCulture);
            }
        }

        internal static string LastCommunicationTime {
            get {
                return ResourceManager.GetString("LastCommunicationTime", resourceCulture);
            }
        }

        internal static string LastConnectedTime {
            get {
                return ResourceManager.GetString("LastConnectedTime", resourceCulture);
            }
        }

        internal static string LastConnectedUtcDescription {
            get {
                return ResourceManager.GetString("LastConnectedUtcDescription", resourceCulture);
            }
        }

        internal static string LastConnectionFilterName {
            get {
                return ResourceManager.GetString("LastConnectionFilterName", resourceCulture);
            }
        }

        internal static string LastConnectionTimeUtc {
            get {
                return ResourceManager.GetString("LastConnectionTimeUtc", resourceCulture);
            }
        }

        internal static string LastDay {
            get {
                return ResourceManager.GetString("LastDay", resourceCulture);
            }
        }

        internal static string LastLoginTimeLocal {
            get {
                return ResourceManager.GetString("LastLoginTimeLocal", resourceCulture);
            }
        }

        internal static string LastModified {
            get {
                return ResourceManager.GetString("LastModified", resourceCulture);
            }
        }

        internal static string LastModifiedBy {
            get {
                return ResourceManager.GetString("LastModifiedBy", resourceCulture);
            }
        }

        internal static string LastModifiedByProperty {
            get {
                return ResourceManager.GetString("LastModifiedByProperty", resourceCulture);
            }
        }

        internal static string LastModifiedProfileTime {
            get {
                return ResourceManager.GetString("LastModifiedProfileTime", resourceCulture);
            }
        }

        internal static string LastModifiedProfileTimeDescription {
            get {
                return ResourceManager.GetString("LastModifiedProfileTimeDescription", resourceCulture);
            }
        }

        internal static string LastModifiedTimeLocal {
            get {
                return ResourceManager.GetString("LastModifiedTimeLocal", resourceCulture);
            }
        }

        internal static string LastModifiedTimeUtc {
            get {
                return ResourceManager.GetString("LastModifiedTimeUtc", resourceCulture);
            }
        }

        internal static string LastModifierId {
            get {
                return ResourceManager.GetString("LastModifierId", resourceCulture);
            }
        }

        internal static string LastModifierName {
            get {
                return ResourceManager.GetString("LastModifierName", resourceCulture);
            }
        }

        internal static string LastMonth {
            get {
                return ResourceManager.GetString("LastMonth", resourceCulture);
            }
        }

        internal static string LastMoodModifiedTime {
            get {
                return ResourceManager.GetString("LastMoodModifiedTime", resourceCulture);
            }
        }

        internal static string LastMoodModifiedTimeDescription {
            get {
                return ResourceManager.GetString("LastMoodModifiedTimeDescription", resourceCulture);
            }
        }

        internal static string LastName {
            get {
                return ResourceManager.GetString("LastName", resourceCulture);
            }
        }

        internal static string LastNameDescription {
            get {
                return ResourceManager.GetString("LastNameDescription", resourceCulture);
            }
        }

        internal static string LastNameFilterName {
            get {
                return ResourceManager.GetString("LastNameFilterName", resourceCulture);
            }
        }

        internal static string LastOnlineTime {
            get {
                return ResourceManager.GetString("LastOnlineTime", resourceCulture);
            }
        }

        internal static string LastPath {
            get {
                return ResourceManager.GetString("LastPath", resourceCulture);
            }
        }

        internal static string LastPrintedUtc {
            get {
                return ResourceManager.GetString("LastPrintedUtc", resourceCulture);
            }
        }

        internal static string LastPrintedUtcProperty {
            get {
                return ResourceManager.GetString("LastPrintedUtcProperty", resourceCulture);
            }
        }

        internal static string LastRemovalTimeUtc {
            get {
                return ResourceManager.GetString("LastRemovalTimeUtc", resourceCulture);
            }
        }

        internal static string LastRunTime {
            get {
                return ResourceManager.GetString("LastRunTime", resourceCulture);
            }
        }

        internal static string LastRunTime1 {
            get {
                return ResourceManager.GetString("LastRunTime1", resourceCulture);
            }
        }

        internal static string LastRunTime2 {
            get {
                return ResourceManager.GetString("LastRunTime2", resourceCulture);
            }
        }

        internal static string LastRunTime3 {
            get {
                return ResourceManager.GetString("LastRunTime3", resourceCulture);
            }
        }

        internal static string LastRunTime4 {
            get {
                return ResourceManager.GetString("LastRunTime4", resourceCulture);
            }
        }

        internal static string LastRunTime5 {
            get {
                return ResourceManager.GetString("LastRunTime5", resourceCulture);
            }
        }

        internal static string LastRunTime6 {
            get {
                return ResourceManager.GetString("LastRunTime6", resourceCulture);
            }
        }

        internal static string LastSaveDateTimeUtcProperty {
            get {
                return ResourceManager.GetString("LastSaveDateTimeUtcProperty", resourceCulture);
            }
        }

        internal static string LastSavedUtc {
            get {
                return ResourceManager.GetString("LastSavedUtc", resourceCulture);
            }
        }

        internal static string LastSelectedPathForTheApplication {
            get {
                return ResourceManager.GetString("LastSelectedPathForTheApplication", resourceCulture);
            }
        }

        internal static string LastViewedTimeUtc {
            get {
                return ResourceManager.GetString("LastViewedTimeUtc", resourceCulture);
            }
        }

        internal static string LastVisitTime {
            get {
                return ResourceManager.GetString("LastVisitTime", resourceCulture);
            }
        }

        internal static string LastVisitTimeLocal {
            get {
                return ResourceManager.GetString("LastVisitTimeLocal", resourceCulture);
            }
        }

        internal static string LastVisitTimeUtc {
            get {
                return ResourceManager.GetString("LastVisitTimeUtc", resourceCulture);
            }
        }

        internal static string LastVisitTimeUtcDescription {
            get {
                return ResourceManager.GetString("LastVisitTimeUtcDescription", resourceCulture);
            }
        }

        internal static string LastWeek {
            get {
                return ResourceManager.GetString("LastWeek", resourceCulture);
            }
        }

        internal static string LastWriteTime {
            get {
                return ResourceManager.GetString("LastWriteTime", resourceCulture);
            }
        }

        internal static string LastWriteTimeUtc {
            get {
                return ResourceManager.GetString("LastWriteTimeUtc", resourceCulture);
            }
        }

        internal static string LastYear {
            get {
                return ResourceManager.GetString("LastYear", resourceCulture);
            }
        }

        internal static string LaterFirst {
            get {
                return ResourceManager.GetString("LaterFirst", resourceCulture);
            }
        }

        internal static string LaterThan0 {
            get {
                return ResourceManager.GetString("LaterThan0", resourceCulture);
            }
        }

        internal static string Latitude {
            get {
                return ResourceManager.GetString("Latitude", resourceCulture);
            }
        }

        internal static string Latitude2 {
            get {
                return ResourceManager.GetString("Latitude2", resourceCulture);
            }
        }

        internal static string LaunchArgument {
            get {
                return ResourceManager.GetString("LaunchArgument", resourceCulture);
            }
        }

        internal static string LDDriveLabel {
            get {
                return ResourceManager.GetString("LDDriveLabel", resourceCulture);
            }
        }

        internal static string LDFileAccessTime {
            get {
                return ResourceManager.GetString("LDFileAccessTime", resourceCulture);
            }
        }

        internal static string LDFileCreationTime {
            get {
                return ResourceManager.GetString("LDFileCreationTime", resourceCulture);
            }
        }

        internal static string LDFileModificationTime {
            get {
                return ResourceManager.GetString("LDFileModificationTime", resourceCulture);
            }
        }

        internal static string LDFileSize {
            get {
                return ResourceManager.GetString("LDFileSize", resourceCulture);
            }
        }

        internal static string LDMostRecentRun {
            get {
                return ResourceManager.GetString("LDMostRecentRun", resourceCulture);
            }
        }

        internal static string LDNetBiosName {
            get {
                return ResourceManager.GetString("LDNetBiosName", resourceCulture);
            }
        }

        internal static string LDNewBootTime {
            get {
                return ResourceManager.GetString("LDNewBootTime", resourceCulture);
            }
        }

        internal static string LDNewMacAddress {
            get {
                return ResourceManager.GetString("LDNewMacAddress", resourceCulture);
            }
        }

        internal static string LDOriginBootTime {
            get {
                return ResourceManager.GetString("LDOriginBootTime", resourceCulture);
            }
        }

        internal static string LDOriginMacAddress {
            get {
                return ResourceManager.GetString("LDOriginMacAddress", resourceCulture);
            }
        }

        internal static string LDSystemLogComputerName {
            get {
                return ResourceManager.GetString("LDSystemLogComputerName", resourceCulture);
            }
        }

        internal static string LDSystemLogDescription {
            get {
                return ResourceManager.GetString("LDSystemLogDescription", resourceCulture);
            }
        }

        internal static string LDSystemLogEventCategory {
            get {
                return ResourceManager.GetString("LDSystemLogEventCategory", resourceCulture);
            }
        }

        internal static string LDSystemLogEventId {
            get {
                return ResourceManager.GetString("LDSystemLogEventId", resourceCulture);
            }
        }

        internal static string LDSystemLogEventType {
            get {
                return ResourceManager.GetString("LDSystemLogEventType", resourceCulture);
            }
        }

        internal static string LDSystemLogSourceName {
            get {
                return ResourceManager.GetString("LDSystemLogSourceName", resourceCulture);
            }
        }

        internal static string LDSystemLogStrings {
            get {
                return ResourceManager.GetString("LDSystemLogStrings", resourceCulture);
            }
        }

        internal static string LDSystemLogUserSID {
            get {
                return ResourceManager.GetString("LDSystemLogUserSID", resourceCulture);
            }
        }
    }
}
