namespace EvidenceCenter.Properties {
    internal partial class Terms {
        
        internal static string LDSystemLogWrittenTimeUtc {
            get {
                return ResourceManager.GetString("LDSystemLogWrittenTimeUtc", resourceCulture);
            }
        }
        
        internal static string LDVolumeSerialNumber {
            get {
                return ResourceManager.GetString("LDVolumeSerialNumber", resourceCulture);
            }
        }
        
        internal static string Length {
            get {
                return ResourceManager.GetString("Length", resourceCulture);
            }
        }
        
        internal static string LevelOfMailImportance {
            get {
                return ResourceManager.GetString("LevelOfMailImportance", resourceCulture);
            }
        }
        
        internal static string LicenseEnteringHint {
            get {
                return ResourceManager.GetString("LicenseEnteringHint", resourceCulture);
            }
        }
        
        internal static string LicenseFileIsNotFoundPleaseUseTheLicenseFileCorrespondingToTheUsbKey {
            get {
                return ResourceManager.GetString("LicenseFileIsNotFoundPleaseUseTheLicenseFileCorrespondingToTheUsbKey", resourceCulture);
            }
        }
        
        internal static string LicenseIsCorrupted {
            get {
                return ResourceManager.GetString("LicenseIsCorrupted", resourceCulture);
            }
        }
        
        internal static string LicenseKeyIsBlacklisted {
            get {
                return ResourceManager.GetString("LicenseKeyIsBlacklisted", resourceCulture);
            }
        }
        
        internal static string LicenseKeyIsExpired {
            get {
                return ResourceManager.GetString("LicenseKeyIsExpired", resourceCulture);
            }
        }
        
        internal static string LicenseKeyIsValidButProductIsOutdated {
            get {
                return ResourceManager.GetString("LicenseKeyIsValidButProductIsOutdated", resourceCulture);
            }
        }
        
        internal static string LicenseKeyIsValidForAnotherHardwareId {
            get {
                return ResourceManager.GetString("LicenseKeyIsValidForAnotherHardwareId", resourceCulture);
            }
        }
        
        internal static string LicenseServer0IsNotAccessibleOrDongleWithId1IsNotInserted {
            get {
                return ResourceManager.GetString("LicenseServer0IsNotAccessibleOrDongleWithId1IsNotInserted", resourceCulture);
            }
        }
        
        internal static string LicenseServerConfigurationFileIsNotFound {
            get {
                return ResourceManager.GetString("LicenseServerConfigurationFileIsNotFound", resourceCulture);
            }
        }
        
        internal static string LicenseServerIsNotAccessibleOrDongleWithId0IsNotInserted {
            get {
                return ResourceManager.GetString("LicenseServerIsNotAccessibleOrDongleWithId0IsNotInserted", resourceCulture);
            }
        }
        
        internal static string LicenseServerIsNotReachable {
            get {
                return ResourceManager.GetString("LicenseServerIsNotReachable", resourceCulture);
            }
        }
        
        internal static string LightSourceProperty {
            get {
                return ResourceManager.GetString("LightSourceProperty", resourceCulture);
            }
        }
        
        internal static string Link {
            get {
                return ResourceManager.GetString("Link", resourceCulture);
            }
        }
        
        internal static string LinkFile {
            get {
                return ResourceManager.GetString("LinkFile", resourceCulture);
            }
        }
        
        internal static string LinkFiles {
            get {
                return ResourceManager.GetString("LinkFiles", resourceCulture);
            }
        }
        
        internal static string LinkFilterName {
            get {
                return ResourceManager.GetString("LinkFilterName", resourceCulture);
            }
        }
        
        internal static string LinkOfTheSiteWhichWasTypedByUser {
            get {
                return ResourceManager.GetString("LinkOfTheSiteWhichWasTypedByUser", resourceCulture);
            }
        }
        
        internal static string Links {
            get {
                return ResourceManager.GetString("Links", resourceCulture);
            }
        }
        
        internal static string LinkToProfilePhoto {
            get {
                return ResourceManager.GetString("LinkToProfilePhoto", resourceCulture);
            }
        }
        
        internal static string LinkToTheFavoriteSite {
            get {
                return ResourceManager.GetString("LinkToTheFavoriteSite", resourceCulture);
            }
        }
        
        internal static string Linux {
            get {
                return ResourceManager.GetString("Linux", resourceCulture);
            }
        }
        
        internal static string ListedCount {
            get {
                return ResourceManager.GetString("ListedCount", resourceCulture);
            }
        }
        
        internal static string ListOfPersonsInBcc {
            get {
                return ResourceManager.GetString("ListOfPersonsInBcc", resourceCulture);
            }
        }
        
        internal static string ListOfPersonsInCc {
            get {
                return ResourceManager.GetString("ListOfPersonsInCc", resourceCulture);
            }
        }
        
        internal static string ListOfPersonsThisMailWasSentTo {
            get {
                return ResourceManager.GetString("ListOfPersonsThisMailWasSentTo", resourceCulture);
            }
        }
        
        internal static string ListOfValues {
            get {
                return ResourceManager.GetString("ListOfValues", resourceCulture);
            }
        }
        
        internal static string LNDriveLabel {
            get {
                return ResourceManager.GetString("LNDriveLabel", resourceCulture);
            }
        }
        
        internal static string LNDriverLabel {
            get {
                return ResourceManager.GetString("LNDriverLabel", resourceCulture);
            }
        }
        
        internal static string LNFileAccessTime {
            get {
                return ResourceManager.GetString("LNFileAccessTime", resourceCulture);
            }
        }
        
        internal static string LNFileAccessTimeDestList {
            get {
                return ResourceManager.GetString("LNFileAccessTimeDestList", resourceCulture);
            }
        }
        
        internal static string LNFileAccessTimeUtc {
            get {
                return ResourceManager.GetString("LNFileAccessTimeUtc", resourceCulture);
            }
        }
        
        internal static string LNFileCreationTime {
            get {
                return ResourceManager.GetString("LNFileCreationTime", resourceCulture);
            }
        }
        
        internal static string LNFileCreationTimeUtc {
            get {
                return ResourceManager.GetString("LNFileCreationTimeUtc", resourceCulture);
            }
        }
        
        internal static string LNFileModificationTime {
            get {
                return ResourceManager.GetString("LNFileModificationTime", resourceCulture);
            }
        }
        
        internal static string LNFileModificationTimeUtc {
            get {
                return ResourceManager.GetString("LNFileModificationTimeUtc", resourceCulture);
            }
        }
        
        internal static string LNFileSize {
            get {
                return ResourceManager.GetString("LNFileSize", resourceCulture);
            }
        }
        
        internal static string LnkFileName {
            get {
                return ResourceManager.GetString("LnkFileName", resourceCulture);
            }
        }
        
        internal static string LNMostRecentRun {
            get {
                return ResourceManager.GetString("LNMostRecentRun", resourceCulture);
            }
        }
        
        internal static string LNMostRecentRunUtc {
            get {
                return ResourceManager.GetString("LNMostRecentRunUtc", resourceCulture);
            }
        }
        
        internal static string LNNetBiosName {
            get {
                return ResourceManager.GetString("LNNetBiosName", resourceCulture);
            }
        }
        
        internal static string LNNewBootTime {
            get {
                return ResourceManager.GetString("LNNewBootTime", resourceCulture);
            }
        }
        
        internal static string LNNewBootTimeUtc {
            get {
                return ResourceManager.GetString("LNNewBootTimeUtc", resourceCulture);
            }
        }
        
        internal static string LNNewMacAddress {
            get {
                return ResourceManager.GetString("LNNewMacAddress", resourceCulture);
            }
        }
        
        internal static string LNOriginBootTime {
            get {
                return ResourceManager.GetString("LNOriginBootTime", resourceCulture);
            }
        }
        
        internal static string LNOriginBootTimeUtc {
            get {
                return ResourceManager.GetString("LNOriginBootTimeUtc", resourceCulture);
            }
        }
        
        internal static string LNOriginMacAddress {
            get {
                return ResourceManager.GetString("LNOriginMacAddress", resourceCulture);
            }
        }
        
        internal static string LNVolumeSerialNumber {
            get {
                return ResourceManager.GetString("LNVolumeSerialNumber", resourceCulture);
            }
        }
        
        internal static string Loading {
            get {
                return ResourceManager.GetString("Loading", resourceCulture);
            }
        }
        
        internal static string LoadingCase {
            get {
                return ResourceManager.GetString("LoadingCase", resourceCulture);
            }
        }
        
        internal static string LoadingCases {
            get {
                return ResourceManager.GetString("LoadingCases", resourceCulture);
            }
        }
        
        internal static string LoadingCookies {
            get {
                return ResourceManager.GetString("LoadingCookies", resourceCulture);
            }
        }
        
        internal static string LoadingDownloadedFile {
            get {
                return ResourceManager.GetString("LoadingDownloadedFile", resourceCulture);
            }
        }
        
        internal static string LoadingEvidenceFiles {
            get {
                return ResourceManager.GetString("LoadingEvidenceFiles", resourceCulture);
            }
        }
        
        internal static string LoadingFileTreeNode {
            get {
                return ResourceManager.GetString("LoadingFileTreeNode", resourceCulture);
            }
        }
        
        internal static string LoadingFileTreeNodeFailed {
            get {
                return ResourceManager.GetString("LoadingFileTreeNodeFailed", resourceCulture);
            }
        }
        
        internal static string LoadingPasswords {
            get {
                return ResourceManager.GetString("LoadingPasswords", resourceCulture);
            }
        }
        
        internal static string LoadingResources {
            get {
                return ResourceManager.GetString("LoadingResources", resourceCulture);
            }
        }
        
        internal static string LocalBasePath {
            get {
                return ResourceManager.GetString("LocalBasePath", resourceCulture);
            }
        }
        
        internal static string LocalDateRangeFilterName {
            get {
                return ResourceManager.GetString("LocalDateRangeFilterName", resourceCulture);
            }
        }
        
        internal static string LocalLogicalDeviceType {
            get {
                return ResourceManager.GetString("LocalLogicalDeviceType", resourceCulture);
            }
        }
        
        internal static string LocalPhysicalDeviceType {
            get {
                return ResourceManager.GetString("LocalPhysicalDeviceType", resourceCulture);
            }
        }
        
        internal static string LocalTime {
            get {
                return ResourceManager.GetString("LocalTime", resourceCulture);
            }
        }
        
        internal static string LocalTimeWhenThisMessageWasSentOrArtifactCreated {
            get {
                return ResourceManager.GetString("LocalTimeWhenThisMessageWasSentOrArtifactCreated", resourceCulture);
            }
        }
        
        internal static string Location {
            get {
                return ResourceManager.GetString("Location", resourceCulture);
            }
        }
        
        internal static string LocationFilterName {
            get {
                return ResourceManager.GetString("LocationFilterName", resourceCulture);
            }
        }
        
        internal static string LogFilesX {
            get {
                return ResourceManager.GetString("LogFilesX", resourceCulture);
            }
        }
        
        internal static string LogicalDrive {
            get {
                return ResourceManager.GetString("LogicalDrive", resourceCulture);
            }
        }
        
        internal static string LogicalDrives {
            get {
                return ResourceManager.GetString("LogicalDrives", resourceCulture);
            }
        }
        
        internal static string Login {
            get {
                return ResourceManager.GetString("Login", resourceCulture);
            }
        }
        
        internal static string LoginFailed {
            get {
                return ResourceManager.GetString("LoginFailed", resourceCulture);
            }
        }
        
        internal static string LoginFailedForUser0 {
            get {
                return ResourceManager.GetString("LoginFailedForUser0", resourceCulture);
            }
        }
        
        internal static string LoginFilterName {
            get {
                return ResourceManager.GetString("LoginFilterName", resourceCulture);
            }
        }
        
        internal static string LoginPassword {
            get {
                return ResourceManager.GetString("LoginPassword", resourceCulture);
            }
        }
        
        internal static string LoginToTheSite {
            get {
                return ResourceManager.GetString("LoginToTheSite", resourceCulture);
            }
        }
        
        internal static string LogonLogoutLogEvent {
            get {
                return ResourceManager.GetString("LogonLogoutLogEvent", resourceCulture);
            }
        }
        
        internal static string Longitude {
            get {
                return ResourceManager.GetString("Longitude", resourceCulture);
            }
        }
        
        internal static string Longitude2 {
            get {
                return ResourceManager.GetString("Longitude2", resourceCulture);
            }
        }
        
        internal static string MacOs {
            get {
                return ResourceManager.GetString("MacOs", resourceCulture);
            }
        }
        
        internal static string MacVendor {
            get {
                return ResourceManager.GetString("MacVendor", resourceCulture);
            }
        }
        
        internal static string Mail {
            get {
                return ResourceManager.GetString("Mail", resourceCulture);
            }
        }
        
        internal static string MailAttachments {
            get {
                return ResourceManager.GetString("MailAttachments", resourceCulture);
            }
        }
        
        internal static string Mailboxes {
            get {
                return ResourceManager.GetString("Mailboxes", resourceCulture);
            }
        }
        
        internal static string MailClient {
            get {
                return ResourceManager.GetString("MailClient", resourceCulture);
            }
        }
        
        internal static string MailFolder {
            get {
                return ResourceManager.GetString("MailFolder", resourceCulture);
            }
        }
        
        internal static string MailFromFilterName {
            get {
                return ResourceManager.GetString("MailFromFilterName", resourceCulture);
            }
        }
        
        internal static string MailImportanceFilterName {
            get {
                return ResourceManager.GetString("MailImportanceFilterName", resourceCulture);
            }
        }
        
        internal static string MailList {
            get {
                return ResourceManager.GetString("MailList", resourceCulture);
            }
        }
        
        internal static string MailListColumnHeaderDateUtc {
            get {
                return ResourceManager.GetString("MailListColumnHeaderDateUtc", resourceCulture);
            }
        }
        
        internal static string MailListColumnHeaderFrom {
            get {
                return ResourceManager.GetString("MailListColumnHeaderFrom", resourceCulture);
            }
        }
        
        internal static string MailListColumnHeaderHasAttachment {
            get {
                return ResourceManager.GetString("MailListColumnHeaderHasAttachment", resourceCulture);
            }
        }
        
        internal static string MailListColumnHeaderImportance {
            get {
                return ResourceManager.GetString("MailListColumnHeaderImportance", resourceCulture);
            }
        }
        
        internal static string MailListColumnHeaderSubject {
            get {
                return ResourceManager.GetString("MailListColumnHeaderSubject", resourceCulture);
            }
        }
        
        internal static string MailListColumnHeaderText {
            get {
                return ResourceManager.GetString("MailListColumnHeaderText", resourceCulture);
            }
        }
        
        internal static string MailListColumnHeaderTo {
            get {
                return ResourceManager.GetString("MailListColumnHeaderTo", resourceCulture);
            }
        }
        
        internal static string MailRu {
            get {
                return ResourceManager.GetString("MailRu", resourceCulture);
            }
        }
        
        internal static string Mails {
            get {
                return ResourceManager.GetString("Mails", resourceCulture);
            }
        }
        
        internal static string MailSubjectFilterName {
            get {
                return ResourceManager.GetString("MailSubjectFilterName", resourceCulture);
            }
        }
        
        internal static string MailText {
            get {
                return ResourceManager.GetString("MailText", resourceCulture);
            }
        }
        
        internal static string MailToFilterName {
            get {
                return ResourceManager.GetString("MailToFilterName", resourceCulture);
            }
        }
        
        internal static string MailTopic {
            get {
                return ResourceManager.GetString("MailTopic", resourceCulture);
            }
        }
        
        internal static string MainBodyEncoding {
            get {
                return ResourceManager.GetString("MainBodyEncoding", resourceCulture);
            }
        }
        
        internal static string MakeProperty {
            get {
                return ResourceManager.GetString("MakeProperty", resourceCulture);
            }
        }
        
        internal static string MakerNoteProperty {
            get {
                return ResourceManager.GetString("MakerNoteProperty", resourceCulture);
            }
        }
        
        internal static string MaleGender {
            get {
                return ResourceManager.GetString("MaleGender", resourceCulture);
            }
        }
        
        internal static string Malware {
            get {
                return ResourceManager.GetString("Malware", resourceCulture);
            }
        }
        
        internal static string MalwareAnalysisResult {
            get {
                return ResourceManager.GetString("MalwareAnalysisResult", resourceCulture);
            }
        }
        
        internal static string MalwareAnswer {
            get {
                return ResourceManager.GetString("MalwareAnswer", resourceCulture);
            }
        }
        
        internal static string MalwareProcesses {
            get {
                return ResourceManager.GetString("MalwareProcesses", resourceCulture);
            }
        }
        
        internal static string MalwareProcessList {
            get {
                return ResourceManager.GetString("MalwareProcessList", resourceCulture);
            }
        }
        
        internal static string MaxApertureValueProperty {
            get {
                return ResourceManager.GetString("MaxApertureValueProperty", resourceCulture);
            }
        }
        
        internal static string Md5 {
            get {
                return ResourceManager.GetString("Md5", resourceCulture);
            }
        }
        
        internal static string Md5AndSha1 {
            get {
                return ResourceManager.GetString("Md5AndSha1", resourceCulture);
            }
        }
        
        internal static string Md5Checksum {
            get {
                return ResourceManager.GetString("Md5Checksum", resourceCulture);
            }
        }
        
        internal static string MDDescription {
            get {
                return ResourceManager.GetString("MDDescription", resourceCulture);
            }
        }
        
        internal static string MDHardwareDevice {
            get {
                return ResourceManager.GetString("MDHardwareDevice", resourceCulture);
            }
        }
        
        internal static string MediaFlag {
            get {
                return ResourceManager.GetString("MediaFlag", resourceCulture);
            }
        }
        
        internal static string MediaType {
            get {
                return ResourceManager.GetString("MediaType", resourceCulture);
            }
        }
        
        internal static string Megabytes {
            get {
                return ResourceManager.GetString("Megabytes", resourceCulture);
            }
        }
        
        internal static string MenuItemCopySelected {
            get {
                return ResourceManager.GetString("MenuItemCopySelected", resourceCulture);
            }
        }
        
        internal static string MenuItemOpenSelected {
            get {
                return ResourceManager.GetString("MenuItemOpenSelected", resourceCulture);
            }
        }
        
        internal static string Message {
            get {
                return ResourceManager.GetString("Message", resourceCulture);
            }
        }
        
        internal static string MessageAttachments {
            get {
                return ResourceManager.GetString("MessageAttachments", resourceCulture);
            }
        }
        
        internal static string MessageEmailDocumentText {
            get {
                return ResourceManager.GetString("MessageEmailDocumentText", resourceCulture);
            }
        }
        
        internal static string MessageId {
            get {
                return ResourceManager.GetString("MessageId", resourceCulture);
            }
        }
        
        internal static string MessageIsDeleted {
            get {
                return ResourceManager.GetString("MessageIsDeleted", resourceCulture);
            }
        }
        
        internal static string MessageList {
            get {
                return ResourceManager.GetString("MessageList", resourceCulture);
            }
        }
        
        internal static string MessageParameters {
            get {
                return ResourceManager.GetString("MessageParameters", resourceCulture);
            }
        }
        
        internal static string MessageSentOrReceived {
            get {
                return ResourceManager.GetString("MessageSentOrReceived", resourceCulture);
            }
        }
        
        internal static string MessagesReportTitle {
            get {
                return ResourceManager.GetString("MessagesReportTitle", resourceCulture);
            }
        }
        
        internal static string MessageText {
            get {
                return ResourceManager.GetString("MessageText", resourceCulture);
            }
        }
        
        internal static string Messenger {
            get {
                return ResourceManager.GetString("Messenger", resourceCulture);
            }
        }
        
        internal static string MessengerType {
            get {
                return ResourceManager.GetString("MessengerType", resourceCulture);
            }
        }
        
        internal static string MessengerTypeFilterName {
            get {
                return ResourceManager.GetString("MessengerTypeFilterName", resourceCulture);
            }
        }
        
        internal static string MetaCreatedUtc {
            get {
                return ResourceManager.GetString("MetaCreatedUtc", resourceCulture);
            }
        }
        
        internal static string MetadataContainer {
            get {
                return ResourceManager.GetString("MetadataContainer", resourceCulture);
            }
        }
        
        internal static string MetadataSpace {
            get {
                return ResourceManager.GetString("MetadataSpace", resourceCulture);
            }
        }
        
        internal static string MetaModifiedUtc {
            get {
                return ResourceManager.GetString("MetaModifiedUtc", resourceCulture);
            }
        }
        
        internal static string MeteringModeProperty {
            get {
                return ResourceManager.GetString("MeteringModeProperty", resourceCulture);
            }
        }
        
        internal static string MftBasedCarving {
            get {
                return ResourceManager.GetString("MftBasedCarving", resourceCulture);
            }
        }
        
        internal static string MicrosoftOffice {
            get {
                return ResourceManager.GetString("MicrosoftOffice", resourceCulture);
            }
        }
        
        internal static string MimeMailsCarverNodeName {
            get {
                return ResourceManager.GetString("MimeMailsCarverNodeName", resourceCulture);
            }
        }
        
        internal static string MimeType {
            get {
                return ResourceManager.GetString("MimeType", resourceCulture);
            }
        }
        
        internal static string MimeTypeFilterName {
            get {
                return ResourceManager.GetString("MimeTypeFilterName", resourceCulture);
            }
        }
        
        internal static string Misc {
            get {
                return ResourceManager.GetString("Misc", resourceCulture);
            }
        }
        
        internal static string MissedCall {
            get {
                return ResourceManager.GetString("MissedCall", resourceCulture);
            }
        }
        
        internal static string MobileAppCreditCard {
            get {
                return ResourceManager.GetString("MobileAppCreditCard", resourceCulture);
            }
        }
        
        internal static string MobileApplicationData {
            get {
                return ResourceManager.GetString("MobileApplicationData", resourceCulture);
            }
        }
        
        internal static string MobileApplicationDataList {
            get {
                return ResourceManager.GetString("MobileApplicationDataList", resourceCulture);
            }
        }
        
        internal static string MobileApplications {
            get {
                return ResourceManager.GetString("MobileApplications", resourceCulture);
            }
        }
        
        internal static string MobileApplicationSetting {
            get {
                return ResourceManager.GetString("MobileApplicationSetting", resourceCulture);
            }
        }
        
        internal static string MobileAppsNote {
            get {
                return ResourceManager.GetString("MobileAppsNote", resourceCulture);
            }
        }
        
        internal static string MobileBackupAlreadyExists {
            get {
                return ResourceManager.GetString("MobileBackupAlreadyExists", resourceCulture);
            }
        }
        
        internal static string MobileDeviceBackups {
            get {
                return ResourceManager.GetString("MobileDeviceBackups", resourceCulture);
            }
        }
        
        internal static string MobileDeviceInitialization {
            get {
                return ResourceManager.GetString("MobileDeviceInitialization", resourceCulture);
            }
        }
        
        internal static string MobileDevices {
            get {
                return ResourceManager.GetString("MobileDevices", resourceCulture);
            }
        }
        
        internal static string MobileImagerSelectImageDlgFilter {
            get {
                return ResourceManager.GetString("MobileImagerSelectImageDlgFilter", resourceCulture);
            }
        }
        
        internal static string MobileImagerSelectImageDlgFilterWithRoot {
            get {
                return ResourceManager.GetString("MobileImagerSelectImageDlgFilterWithRoot", resourceCulture);
            }
        }
        
        internal static string MobileImagerSelectImageFileNameDlgTitle {
            get {
                return ResourceManager.GetString("MobileImagerSelectImageFileNameDlgTitle", resourceCulture);
            }
        }
        
        internal static string MobileImagerSelectImageFolderPlaceDlgTitle {
            get {
                return ResourceManager.GetString("MobileImagerSelectImageFolderPlaceDlgTitle", resourceCulture);
            }
        }
        
        internal static string ModelObjectNameCase {
            get {
                return ResourceManager.GetString("ModelObjectNameCase", resourceCulture);
            }
        }
        
        internal static string ModelObjectNameProfile {
            get {
                return ResourceManager.GetString("ModelObjectNameProfile", resourceCulture);
            }
        }
        
        internal static string ModelProperty {
            get {
                return ResourceManager.GetString("ModelProperty", resourceCulture);
            }
        }
        
        internal static string ModificationProbability {
            get {
                return ResourceManager.GetString("ModificationProbability", resourceCulture);
            }
        }
        
        internal static string ModificationTime {
            get {
                return ResourceManager.GetString("ModificationTime", resourceCulture);
            }
        }
        
        internal static string ModifiedByMeTimeUtc {
            get {
                return ResourceManager.GetString("ModifiedByMeTimeUtc", resourceCulture);
            }
        }
        
        internal static string ModifiedDate {
            get {
                return ResourceManager.GetString("ModifiedDate", resourceCulture);
            }
        }
        
        internal static string ModifiedDateLocal {
            get {
                return ResourceManager.GetString("ModifiedDateLocal", resourceCulture);
            }
        }
        
        internal static string ModifiedDateUtc {
            get {
                return ResourceManager.GetString("ModifiedDateUtc", resourceCulture);
            }
        }
        
        internal static string ModifiedUtcProperty {
            get {
                return ResourceManager.GetString("ModifiedUtcProperty", resourceCulture);
            }
        }
        
        internal static string ModifyFilters {
            get {
                return ResourceManager.GetString("ModifyFilters", resourceCulture);
            }
        }
        
        internal static string ModifyFiltersInfo {
            get {
                return ResourceManager.GetString("ModifyFiltersInfo", resourceCulture);
            }
        }
        
        internal static string Mood {
            get {
                return ResourceManager.GetString("Mood", resourceCulture);
            }
        }
        
        internal static string MostRecentRunTimeUTC {
            get {
                return ResourceManager.GetString("MostRecentRunTimeUTC", resourceCulture);
            }
        }
        
        internal static string MountingDrive0 {
            get {
                return ResourceManager.GetString("MountingDrive0", resourceCulture);
            }
        }
        
        internal static string MountingDrives0 {
            get {
                return ResourceManager.GetString("MountingDrives0", resourceCulture);
            }
        }
        
        internal static string MountingIsCompleted {
            get {
                return ResourceManager.GetString("MountingIsCompleted", resourceCulture);
            }
        }
        
        internal static string MovingFile {
            get {
                return ResourceManager.GetString("MovingFile", resourceCulture);
            }
        }
        
        internal static string MsnDefaultMemberName {
            get {
                return ResourceManager.GetString("MsnDefaultMemberName", resourceCulture);
            }
        }
        
        internal static string MsnLastMemberName {
            get {
                return ResourceManager.GetString("MsnLastMemberName", resourceCulture);
            }
        }
        
        internal static string MsnProfileDefaultName {
            get {
                return ResourceManager.GetString("MsnProfileDefaultName", resourceCulture);
            }
        }
        
        internal static string MSOficceFileName {
            get {
                return ResourceManager.GetString("MSOficceFileName", resourceCulture);
            }
        }
        
        internal static string MultistringValueStub {
            get {
                return ResourceManager.GetString("MultistringValueStub", resourceCulture);
            }
        }
        
        internal static string MultiUserOnlineGames {
            get {
                return ResourceManager.GetString("MultiUserOnlineGames", resourceCulture);
            }
        }
        
        internal static string MultiUserOnlineGamesLiveRam {
            get {
                return ResourceManager.GetString("MultiUserOnlineGamesLiveRam", resourceCulture);
            }
        }
        
        internal static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        internal static string Namely0 {
            get {
                return ResourceManager.GetString("Namely0", resourceCulture);
            }
        }
        
        internal static string NameOfTheFavoriteItem {
            get {
                return ResourceManager.GetString("NameOfTheFavoriteItem", resourceCulture);
            }
        }
        
        internal static string NameOfTheField {
            get {
                return ResourceManager.GetString("NameOfTheField", resourceCulture);
            }
        }
        
        internal static string NamesOfFilesAttachedToTheMail {
            get {
                return ResourceManager.GetString("NamesOfFilesAttachedToTheMail", resourceCulture);
            }
        }
        
        internal static string NativeFolderAddress {
            get {
                return ResourceManager.GetString("NativeFolderAddress", resourceCulture);
            }
        }
        
        internal static string NeedToSelectSomeDeviceForAcquisition {
            get {
                return ResourceManager.GetString("NeedToSelectSomeDeviceForAcquisition", resourceCulture);
            }
        }
        
        internal static string NetBiosName {
            get {
                return ResourceManager.GetString("NetBiosName", resourceCulture);
            }
        }
        
        internal static string NetBiosNameFilterName {
            get {
                return ResourceManager.GetString("NetBiosNameFilterName", resourceCulture);
            }
        }
        
        internal static string NetName {
            get {
                return ResourceManager.GetString("NetName", resourceCulture);
            }
        }
        
        internal static string NetworkCardDescription {
            get {
                return ResourceManager.GetString("NetworkCardDescription", resourceCulture);
            }
        }
        
        internal static string NetworkCardServiceName {
            get {
                return ResourceManager.GetString("NetworkCardServiceName", resourceCulture);
            }
        }
        
        internal static string NetworkConnections {
            get {
                return ResourceManager.GetString("NetworkConnections", resourceCulture);
            }
        }
        
        internal static string NetworkIsNotAvailable {
            get {
                return ResourceManager.GetString("NetworkIsNotAvailable", resourceCulture);
            }
        }
        
        internal static string NetworkProviderType {
            get {
                return ResourceManager.GetString("NetworkProviderType", resourceCulture);
            }
        }
        
        internal static string NetworkTraffic {
            get {
                return ResourceManager.GetString("NetworkTraffic", resourceCulture);
            }
        }
        
        internal static string NetworkType {
            get {
                return ResourceManager.GetString("NetworkType", resourceCulture);
            }
        }
        
        internal static string NetworkTypeHome {
            get {
                return ResourceManager.GetString("NetworkTypeHome", resourceCulture);
            }
        }
        
        internal static string NetworkTypePublic {
            get {
                return ResourceManager.GetString("NetworkTypePublic", resourceCulture);
            }
        }
        
        internal static string NetworkTypeWork {
            get {
                return ResourceManager.GetString("NetworkTypeWork", resourceCulture);
            }
        }
        
        internal static string NewBookmark {
            get {
                return ResourceManager.GetString("NewBookmark", resourceCulture);
            }
        }
        
        internal static string NewCaseX {
            get {
                return ResourceManager.GetString("NewCaseX", resourceCulture);
            }
        }
        
        internal static string NewFilterName {
            get {
                return ResourceManager.GetString("NewFilterName", resourceCulture);
            }
        }
        
        internal static string NewVersionAvailable {
            get {
                return ResourceManager.GetString("NewVersionAvailable", resourceCulture);
            }
        }
        
        internal static string Nick {
            get {
                return ResourceManager.GetString("Nick", resourceCulture);
            }
        }
        
        internal static string NickDescription {
            get {
                return ResourceManager.GetString("NickDescription", resourceCulture);
            }
        }
        
        internal static string NickNameFilterName {
            get {
                return ResourceManager.GetString("NickNameFilterName", resourceCulture);
            }
        }
        
        internal static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }
        
        internal static string NoAnalysisRunYet {
            get {
                return ResourceManager.GetString("NoAnalysisRunYet", resourceCulture);
            }
        }
        
        internal static string NoCameraManufacturer {
            get {
                return ResourceManager.GetString("NoCameraManufacturer", resourceCulture);
            }
        }
        
        internal static string NoCameraNameInfo {
            get {
                return ResourceManager.GetString("NoCameraNameInfo", resourceCulture);
            }
        }
        
        internal static string NoData {
            get {
                return ResourceManager.GetString("NoData", resourceCulture);
            }
        }
        
        internal static string NoDataSources {
            get {
                return ResourceManager.GetString("NoDataSources", resourceCulture);
            }
        }
        
        internal static string NoDataTypeSelected {
            get {
                return ResourceManager.GetString("NoDataTypeSelected", resourceCulture);
            }
        }
        
        internal static string NoDate {
            get {
                return ResourceManager.GetString("NoDate", resourceCulture);
            }
        }
        
        internal static string NoFileSystemsFoundOnDriveImage {
            get {
                return ResourceManager.GetString("NoFileSystemsFoundOnDriveImage", resourceCulture);
            }
        }
        
        internal static string NoFileTypes {
            get {
                return ResourceManager.GetString("NoFileTypes", resourceCulture);
            }
        }
        
        internal static string NoItems {
            get {
                return ResourceManager.GetString("NoItems", resourceCulture);
            }
        }
        
        internal static string NoItemsWithGeoTagsSelected {
            get {
                return ResourceManager.GetString("NoItemsWithGeoTagsSelected", resourceCulture);
            }
        }
        
        internal static string NoMoreLicensesAreAvailableOnTheServer {
            get {
                return ResourceManager.GetString("NoMoreLicensesAreAvailableOnTheServer", resourceCulture);
            }
        }
    }
}
