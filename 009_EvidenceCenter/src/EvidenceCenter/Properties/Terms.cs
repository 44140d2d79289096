namespace EvidenceCenter.Properties {
    internal partial class Terms {
        
        /// <summary>
        ///   Returns the cached PleaseSpecifyExistingFileAsLogo resource string.
        /// </summary>
        internal static string PleaseSpecifyExistingFileAsLogo {
            // The lookup runs on every read and nothing is kept in a field here, so a caller that
            // stores the returned text keeps the old language after resourceCulture or the
            // thread's UI culture changes; read the property again instead. When resourceCulture
            // is null, the lookup uses the calling thread's CurrentUICulture. Culture fallback
            // goes from the specific culture to its neutral parent and then to the default
            // resources.
            get {
                // The string literal is the lookup key and is separate from the property name.
                // Renaming the property leaves the lookup unchanged. Changing the literal without
                // renaming the entry in every resource file makes GetString return null, and
                // callers get no exception.
                return ResourceManager.GetString("PleaseSpecifyExistingFileAsLogo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the cached PleaseSpecifyReportAuthor resource string.
        /// </summary>
        internal static string PleaseSpecifyReportAuthor {
            get {
                return ResourceManager.GetString("PleaseSpecifyReportAuthor", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached PleaseWait resource string.
        /// </summary>
        internal static string PleaseWait {
            get {
                return ResourceManager.GetString("PleaseWait", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached PlistFilesFilterOpenFile resource string.
        /// </summary>
        internal static string PlistFilesFilterOpenFile {
            get {
                return ResourceManager.GetString("PlistFilesFilterOpenFile", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached PlistViewer resource string.
        /// </summary>
        internal static string PlistViewer {
            get {
                return ResourceManager.GetString("PlistViewer", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached PopularityOrder resource string.
        /// </summary>
        internal static string PopularityOrder {
            get {
                return ResourceManager.GetString("PopularityOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the cached Porn resource string.
        /// </summary>
        internal static string Porn {
            get {
                return ResourceManager.GetString("Porn", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached PornDetectorOperationName resource string.
        /// </summary>
        internal static string PornDetectorOperationName {
            get {
                return ResourceManager.GetString("PornDetectorOperationName", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached Pornography resource string.
        /// </summary>
        internal static string Pornography {
            get {
                return ResourceManager.GetString("Pornography", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached PostalCodeFormat resource string.
        /// </summary>
        internal static string PostalCodeFormat {
            // This returns the stored text as it is. Nothing here fills in arguments or checks
            // that a value matching the format was supplied; callers that format with it have to
            // do that themselves.
            get {
                return ResourceManager.GetString("PostalCodeFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached PostProcessingTaskName resource string.
        /// </summary>
        internal static string PostProcessingTaskName {
            get {
                return ResourceManager.GetString("PostProcessingTaskName", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached PredefinedSearch resource string.
        /// </summary>
        internal static string PredefinedSearch {
            get {
                return ResourceManager.GetString("PredefinedSearch", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached PrefetchFile resource string.
        /// </summary>
        internal static string PrefetchFile {
            get {
                return ResourceManager.GetString("PrefetchFile", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached PrefetchFiles resource string.
        /// </summary>
        internal static string PrefetchFiles {
            get {
                return ResourceManager.GetString("PrefetchFiles", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached PrefetchFilesList resource string.
        /// </summary>
        internal static string PrefetchFilesList {
            get {
                return ResourceManager.GetString("PrefetchFilesList", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached PrepareDeviceForAcquisition resource string.
        /// </summary>
        internal static string PrepareDeviceForAcquisition {
            get {
                return ResourceManager.GetString("PrepareDeviceForAcquisition", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached PreparingProfilesToBeQueued resource string.
        /// </summary>
        internal static string PreparingProfilesToBeQueued {
            get {
                return ResourceManager.GetString("PreparingProfilesToBeQueued", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached Preview resource string.
        /// </summary>
        internal static string Preview {
            get {
                return ResourceManager.GetString("Preview", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached PreviewPicture resource string.
        /// </summary>
        internal static string PreviewPicture {
            get {
                return ResourceManager.GetString("PreviewPicture", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached PrimaryChromaticitiesProperty resource string.
        /// </summary>
        internal static string PrimaryChromaticitiesProperty {
            get {
                return ResourceManager.GetString("PrimaryChromaticitiesProperty", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached PrintDate resource string.
        /// </summary>
        internal static string PrintDate {
            get {
                return ResourceManager.GetString("PrintDate", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached Priority resource string.
        /// </summary>
        internal static string Priority {
            get {
                return ResourceManager.GetString("Priority", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached PrivateKey resource string.
        /// </summary>
        internal static string PrivateKey {
            get {
                return ResourceManager.GetString("PrivateKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached Probability0 resource string.
        /// </summary>
        internal static string Probability0 {
            // Only the raw text is returned. If the stored value contains placeholders, the caller
            // has to supply the arguments when it formats the text.
            get {
                return ResourceManager.GetString("Probability0", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached Process resource string.
        /// </summary>
        internal static string Process {
            get {
                return ResourceManager.GetString("Process", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the cached ProcessingCaseData resource string.
        /// </summary>
        internal static string ProcessingCaseData {
            get {
                return ResourceManager.GetString("ProcessingCaseData", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ProcessingFiles resource string.
        /// </summary>
        internal static string ProcessingFiles {
            get {
                return ResourceManager.GetString("ProcessingFiles", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ProcessingJumpFileEntries resource string.
        /// </summary>
        internal static string ProcessingJumpFileEntries {
            get {
                return ResourceManager.GetString("ProcessingJumpFileEntries", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ProcessingSystemEventLogEntries resource string.
        /// </summary>
        internal static string ProcessingSystemEventLogEntries {
            get {
                return ResourceManager.GetString("ProcessingSystemEventLogEntries", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached Producer resource string.
        /// </summary>
        internal static string Producer {
            get {
                return ResourceManager.GetString("Producer", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ProducerProperty resource string.
        /// </summary>
        internal static string ProducerProperty {
            get {
                return ResourceManager.GetString("ProducerProperty", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ProductWillRunInUnregisteredMode resource string.
        /// </summary>
        internal static string ProductWillRunInUnregisteredMode {
            get {
                return ResourceManager.GetString("ProductWillRunInUnregisteredMode", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached Profile resource string.
        /// </summary>
        internal static string Profile {
            get {
                return ResourceManager.GetString("Profile", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ProfileContainsNoData resource string.
        /// </summary>
        internal static string ProfileContainsNoData {
            get {
                return ResourceManager.GetString("ProfileContainsNoData", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ProfileFilterName resource string.
        /// </summary>
        internal static string ProfileFilterName {
            get {
                return ResourceManager.GetString("ProfileFilterName", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ProfileGuid resource string.
        /// </summary>
        internal static string ProfileGuid {
            get {
                return ResourceManager.GetString("ProfileGuid", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ProfileName resource string.
        /// </summary>
        internal static string ProfileName {
            get {
                return ResourceManager.GetString("ProfileName", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ProfilePath resource string.
        /// </summary>
        internal static string ProfilePath {
            get {
                return ResourceManager.GetString("ProfilePath", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ProfilePhoto resource string.
        /// </summary>
        internal static string ProfilePhoto {
            get {
                return ResourceManager.GetString("ProfilePhoto", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ProfileProperties resource string.
        /// </summary>
        internal static string ProfileProperties {
            get {
                return ResourceManager.GetString("ProfileProperties", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ProfilesHaveDifferentTimeZones resource string.
        /// </summary>
        internal static string ProfilesHaveDifferentTimeZones {
            get {
                return ResourceManager.GetString("ProfilesHaveDifferentTimeZones", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ProfilesSearch resource string.
        /// </summary>
        internal static string ProfilesSearch {
            get {
                return ResourceManager.GetString("ProfilesSearch", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ProfileType resource string.
        /// </summary>
        internal static string ProfileType {
            get {
                return ResourceManager.GetString("ProfileType", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ProfileX resource string.
        /// </summary>
        internal static string ProfileX {
            // Like every getter here, this does no formatting. Whatever the value holds reaches
            // the caller unchanged.
            get {
                return ResourceManager.GetString("ProfileX", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached PropertiesXmlProperty resource string.
        /// </summary>
        internal static string PropertiesXmlProperty {
            get {
                return ResourceManager.GetString("PropertiesXmlProperty", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached PropertyPageTitlePostfix resource string.
        /// </summary>
        internal static string PropertyPageTitlePostfix {
            get {
                return ResourceManager.GetString("PropertyPageTitlePostfix", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ProtectionFeatures resource string.
        /// </summary>
        internal static string ProtectionFeatures {
            get {
                return ResourceManager.GetString("ProtectionFeatures", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached Protocol resource string.
        /// </summary>
        internal static string Protocol {
            get {
                return ResourceManager.GetString("Protocol", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ProvidedLabelAlreadyExistsPleaseUseTheOtherOne resource string.
        /// </summary>
        internal static string ProvidedLabelAlreadyExistsPleaseUseTheOtherOne {
            get {
                return ResourceManager.GetString("ProvidedLabelAlreadyExistsPleaseUseTheOtherOne", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached Provider resource string.
        /// </summary>
        internal static string Provider {
            get {
                return ResourceManager.GetString("Provider", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ProviderDescription resource string.
        /// </summary>
        internal static string ProviderDescription {
            get {
                return ResourceManager.GetString("ProviderDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached Province resource string.
        /// </summary>
        internal static string Province {
            get {
                return ResourceManager.GetString("Province", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached PSM resource string.
        /// </summary>
        internal static string PSM {
            get {
                return ResourceManager.GetString("PSM", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached PsmDescription resource string.
        /// </summary>
        internal static string PsmDescription {
            get {
                return ResourceManager.GetString("PsmDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached PsmFilterName resource string.
        /// </summary>
        internal static string PsmFilterName {
            get {
                return ResourceManager.GetString("PsmFilterName", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached PublicKey resource string.
        /// </summary>
        internal static string PublicKey {
            get {
                return ResourceManager.GetString("PublicKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached PublishTimeUtc resource string.
        /// </summary>
        internal static string PublishTimeUtc {
            get {
                return ResourceManager.GetString("PublishTimeUtc", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached Qip resource string.
        /// </summary>
        internal static string Qip {
            get {
                return ResourceManager.GetString("Qip", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached QueuingTasks resource string.
        /// </summary>
        internal static string QueuingTasks {
            get {
                return ResourceManager.GetString("QueuingTasks", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached Rambler resource string.
        /// </summary>
        internal static string Rambler {
            get {
                return ResourceManager.GetString("Rambler", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RamImageFilterOpenFile resource string.
        /// </summary>
        internal static string RamImageFilterOpenFile {
            get {
                return ResourceManager.GetString("RamImageFilterOpenFile", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RamMemoryImage resource string.
        /// </summary>
        internal static string RamMemoryImage {
            get {
                return ResourceManager.GetString("RamMemoryImage", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RawDiskImage resource string.
        /// </summary>
        internal static string RawDiskImage {
            get {
                return ResourceManager.GetString("RawDiskImage", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RawFormats resource string.
        /// </summary>
        internal static string RawFormats {
            get {
                return ResourceManager.GetString("RawFormats", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RawHeaders resource string.
        /// </summary>
        internal static string RawHeaders {
            get {
                return ResourceManager.GetString("RawHeaders", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RawMailDataAreNotStoredInOutlookMailboxes resource string.
        /// </summary>
        internal static string RawMailDataAreNotStoredInOutlookMailboxes {
            get {
                return ResourceManager.GetString("RawMailDataAreNotStoredInOutlookMailboxes", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RawMessage resource string.
        /// </summary>
        internal static string RawMessage {
            get {
                return ResourceManager.GetString("RawMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached Read resource string.
        /// </summary>
        internal static string Read {
            get {
                return ResourceManager.GetString("Read", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ReadingBrowserItems resource string.
        /// </summary>
        internal static string ReadingBrowserItems {
            get {
                return ResourceManager.GetString("ReadingBrowserItems", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ReadingCacheItems resource string.
        /// </summary>
        internal static string ReadingCacheItems {
            get {
                return ResourceManager.GetString("ReadingCacheItems", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ReadingCalls resource string.
        /// </summary>
        internal static string ReadingCalls {
            get {
                return ResourceManager.GetString("ReadingCalls", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ReadingCloudFiles resource string.
        /// </summary>
        internal static string ReadingCloudFiles {
            get {
                return ResourceManager.GetString("ReadingCloudFiles", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ReadingConversations resource string.
        /// </summary>
        internal static string ReadingConversations {
            get {
                return ResourceManager.GetString("ReadingConversations", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ReadingDocuments resource string.
        /// </summary>
        internal static string ReadingDocuments {
            get {
                return ResourceManager.GetString("ReadingDocuments", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ReadingEncryptedFiles resource string.
        /// </summary>
        internal static string ReadingEncryptedFiles {
            get {
                return ResourceManager.GetString("ReadingEncryptedFiles", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ReadingGeolocationData resource string.
        /// </summary>
        internal static string ReadingGeolocationData {
            get {
                return ResourceManager.GetString("ReadingGeolocationData", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ReadingImages resource string.
        /// </summary>
        internal static string ReadingImages {
            get {
                return ResourceManager.GetString("ReadingImages", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ReadingItems resource string.
        /// </summary>
        internal static string ReadingItems {
            get {
                return ResourceManager.GetString("ReadingItems", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ReadingMails resource string.
        /// </summary>
        internal static string ReadingMails {
            get {
                return ResourceManager.GetString("ReadingMails", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ReadingNotifications resource string.
        /// </summary>
        internal static string ReadingNotifications {
            get {
                return ResourceManager.GetString("ReadingNotifications", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ReadingOfflineMaps resource string.
        /// </summary>
        internal static string ReadingOfflineMaps {
            get {
                return ResourceManager.GetString("ReadingOfflineMaps", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ReadingPrefetchFiles resource string.
        /// </summary>
        internal static string ReadingPrefetchFiles {
            get {
                return ResourceManager.GetString("ReadingPrefetchFiles", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ReadingSessions resource string.
        /// </summary>
        internal static string ReadingSessions {
            get {
                return ResourceManager.GetString("ReadingSessions", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ReadingSystemEventLogItems resource string.
        /// </summary>
        internal static string ReadingSystemEventLogItems {
            get {
                return ResourceManager.GetString("ReadingSystemEventLogItems", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ReadingSystemFiles resource string.
        /// </summary>
        internal static string ReadingSystemFiles {
            get {
                return ResourceManager.GetString("ReadingSystemFiles", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ReadingTorrentFiles resource string.
        /// </summary>
        internal static string ReadingTorrentFiles {
            get {
                return ResourceManager.GetString("ReadingTorrentFiles", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ReadingUnallocatedSpace resource string.
        /// </summary>
        internal static string ReadingUnallocatedSpace {
            get {
                return ResourceManager.GetString("ReadingUnallocatedSpace", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ReadingUrls resource string.
        /// </summary>
        internal static string ReadingUrls {
            get {
                return ResourceManager.GetString("ReadingUrls", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ReadStatus resource string.
        /// </summary>
        internal static string ReadStatus {
            get {
                return ResourceManager.GetString("ReadStatus", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached Reason resource string.
        /// </summary>
        internal static string Reason {
            get {
                return ResourceManager.GetString("Reason", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ReauthenticationMessage resource string.
        /// </summary>
        internal static string ReauthenticationMessage {
            get {
                return ResourceManager.GetString("ReauthenticationMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ReceivedCall resource string.
        /// </summary>
        internal static string ReceivedCall {
            get {
                return ResourceManager.GetString("ReceivedCall", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ReceivedFromXAtX resource string.
        /// </summary>
        internal static string ReceivedFromXAtX {
            // This key and the Receiver, Recipient and ReceivingFile keys nearby are separate
            // entries. Each one must exist in every resource file on its own, or the missing one
            // reads as null in that culture.
            get {
                return ResourceManager.GetString("ReceivedFromXAtX", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached Receiver resource string.
        /// </summary>
        internal static string Receiver {
            get {
                return ResourceManager.GetString("Receiver", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ReceivingFile resource string.
        /// </summary>
        internal static string ReceivingFile {
            get {
                return ResourceManager.GetString("ReceivingFile", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached Recipient resource string.
        /// </summary>
        internal static string Recipient {
            get {
                return ResourceManager.GetString("Recipient", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RecipientId resource string.
        /// </summary>
        internal static string RecipientId {
            get {
                return ResourceManager.GetString("RecipientId", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RecipientName resource string.
        /// </summary>
        internal static string RecipientName {
            get {
                return ResourceManager.GetString("RecipientName", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RecipientPhoto resource string.
        /// </summary>
        internal static string RecipientPhoto {
            get {
                return ResourceManager.GetString("RecipientPhoto", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RecipientSex resource string.
        /// </summary>
        internal static string RecipientSex {
            get {
                return ResourceManager.GetString("RecipientSex", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RecognizedFaceDescription resource string.
        /// </summary>
        internal static string RecognizedFaceDescription {
            get {
                return ResourceManager.GetString("RecognizedFaceDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RecognizedFaceDetailsQRSTYVWXYZ resource string.
        /// </summary>
        internal static string RecognizedFaceDetailsQRSTYVWXYZ {
            // Use this key as spelled. The lookup must match the resource entry exactly, and it is
            // case-sensitive unless the resource manager's IgnoreCase is set.
            get {
                return ResourceManager.GetString("RecognizedFaceDetailsQRSTYVWXYZ", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RecognizedFacesProperty resource string.
        /// </summary>
        internal static string RecognizedFacesProperty {
            get {
                return ResourceManager.GetString("RecognizedFacesProperty", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RecognizedTextFilterName resource string.
        /// </summary>
        internal static string RecognizedTextFilterName {
            get {
                return ResourceManager.GetString("RecognizedTextFilterName", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RecognizedTextProperty resource string.
        /// </summary>
        internal static string RecognizedTextProperty {
            get {
                return ResourceManager.GetString("RecognizedTextProperty", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RecoverableButtonText resource string.
        /// </summary>
        internal static string RecoverableButtonText {
            get {
                return ResourceManager.GetString("RecoverableButtonText", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RecoverableError resource string.
        /// </summary>
        internal static string RecoverableError {
            get {
                return ResourceManager.GetString("RecoverableError", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RecoveryOptions resource string.
        /// </summary>
        internal static string RecoveryOptions {
            get {
                return ResourceManager.GetString("RecoveryOptions", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached Recreate resource string.
        /// </summary>
        internal static string Recreate {
            get {
                return ResourceManager.GetString("Recreate", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ReferenceBlackWhiteProperty resource string.
        /// </summary>
        internal static string ReferenceBlackWhiteProperty {
            get {
                return ResourceManager.GetString("ReferenceBlackWhiteProperty", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ReferencedFileNames resource string.
        /// </summary>
        internal static string ReferencedFileNames {
            get {
                return ResourceManager.GetString("ReferencedFileNames", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ReferencedFilesFilterName resource string.
        /// </summary>
        internal static string ReferencedFilesFilterName {
            get {
                return ResourceManager.GetString("ReferencedFilesFilterName", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ReferencedFolderNames resource string.
        /// </summary>
        internal static string ReferencedFolderNames {
            get {
                return ResourceManager.GetString("ReferencedFolderNames", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ReferencedFoldersFilterName resource string.
        /// </summary>
        internal static string ReferencedFoldersFilterName {
            get {
                return ResourceManager.GetString("ReferencedFoldersFilterName", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ReferencedVolumes resource string.
        /// </summary>
        internal static string ReferencedVolumes {
            get {
                return ResourceManager.GetString("ReferencedVolumes", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ReferencedVolumesFilterName resource string.
        /// </summary>
        internal static string ReferencedVolumesFilterName {
            get {
                return ResourceManager.GetString("ReferencedVolumesFilterName", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached Referral resource string.
        /// </summary>
        internal static string Referral {
            get {
                return ResourceManager.GetString("Referral", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ReferralDescription resource string.
        /// </summary>
        internal static string ReferralDescription {
            get {
                return ResourceManager.GetString("ReferralDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached Referrer resource string.
        /// </summary>
        internal static string Referrer {
            get {
                return ResourceManager.GetString("Referrer", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RefreshToken resource string.
        /// </summary>
        internal static string RefreshToken {
            get {
                return ResourceManager.GetString("RefreshToken", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RegAccessTime resource string.
        /// </summary>
        internal static string RegAccessTime {
            get {
                return ResourceManager.GetString("RegAccessTime", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RegistrationKeyForAnotherEditionOrProduct resource string.
        /// </summary>
        internal static string RegistrationKeyForAnotherEditionOrProduct {
            get {
                return ResourceManager.GetString("RegistrationKeyForAnotherEditionOrProduct", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RegistrationKeyIsFoundButExpiredBlacklistedOrAnotherProduct resource string.
        /// </summary>
        internal static string RegistrationKeyIsFoundButExpiredBlacklistedOrAnotherProduct {
            // This and the two neighbouring registration-key messages are separate resources.
            // Editing the text of one does not change the others.
            get {
                return ResourceManager.GetString("RegistrationKeyIsFoundButExpiredBlacklistedOrAnotherProduct", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RegistrationKeyIsFoundButItIsNotValid resource string.
        /// </summary>
        internal static string RegistrationKeyIsFoundButItIsNotValid {
            get {
                return ResourceManager.GetString("RegistrationKeyIsFoundButItIsNotValid", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RegistrationTime resource string.
        /// </summary>
        internal static string RegistrationTime {
            get {
                return ResourceManager.GetString("RegistrationTime", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached Registries resource string.
        /// </summary>
        internal static string Registries {
            get {
                return ResourceManager.GetString("Registries", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the cached Registry resource string.
        /// </summary>
        internal static string Registry {
            get {
                return ResourceManager.GetString("Registry", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RegistryAnalyzer resource string.
        /// </summary>
        internal static string RegistryAnalyzer {
            get {
                return ResourceManager.GetString("RegistryAnalyzer", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RegistryArtifact resource string.
        /// </summary>
        internal static string RegistryArtifact {
            get {
                return ResourceManager.GetString("RegistryArtifact", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RegistryArtifactItem resource string.
        /// </summary>
        internal static string RegistryArtifactItem {
            get {
                return ResourceManager.GetString("RegistryArtifactItem", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RegistryArtifacts resource string.
        /// </summary>
        internal static string RegistryArtifacts {
            get {
                return ResourceManager.GetString("RegistryArtifacts", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RegistryArtifactTypes resource string.
        /// </summary>
        internal static string RegistryArtifactTypes {
            get {
                return ResourceManager.GetString("RegistryArtifactTypes", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RegistryCarverNodeName resource string.
        /// </summary>
        internal static string RegistryCarverNodeName {
            get {
                return ResourceManager.GetString("RegistryCarverNodeName", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RegistryDateFilterName resource string.
        /// </summary>
        internal static string RegistryDateFilterName {
            get {
                return ResourceManager.GetString("RegistryDateFilterName", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RegistryElementsRelatedToTheArtifact resource string.
        /// </summary>
        internal static string RegistryElementsRelatedToTheArtifact {
            get {
                return ResourceManager.GetString("RegistryElementsRelatedToTheArtifact", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RegistryItemList resource string.
        /// </summary>
        internal static string RegistryItemList {
            get {
                return ResourceManager.GetString("RegistryItemList", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RegistryViewer resource string.
        /// </summary>
        internal static string RegistryViewer {
            get {
                return ResourceManager.GetString("RegistryViewer", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RegistryViewerData resource string.
        /// </summary>
        internal static string RegistryViewerData {
            get {
                return ResourceManager.GetString("RegistryViewerData", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RegistryViewerName resource string.
        /// </summary>
        internal static string RegistryViewerName {
            get {
                return ResourceManager.GetString("RegistryViewerName", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RegistryViewerType resource string.
        /// </summary>
        internal static string RegistryViewerType {
            get {
                return ResourceManager.GetString("RegistryViewerType", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RegKeyPath resource string.
        /// </summary>
        internal static string RegKeyPath {
            get {
                return ResourceManager.GetString("RegKeyPath", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RegSlotNumber resource string.
        /// </summary>
        internal static string RegSlotNumber {
            get {
                return ResourceManager.GetString("RegSlotNumber", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RegularExpression resource string.
        /// </summary>
        internal static string RegularExpression {
            get {
                return ResourceManager.GetString("RegularExpression", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RegValueName resource string.
        /// </summary>
        internal static string RegValueName {
            get {
                return ResourceManager.GetString("RegValueName", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RegValueType resource string.
        /// </summary>
        internal static string RegValueType {
            get {
                return ResourceManager.GetString("RegValueType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the cached ReinitializingDiskImage resource string.
        /// </summary>
        internal static string ReinitializingDiskImage {
            get {
                return ResourceManager.GetString("ReinitializingDiskImage", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RelatedFiles resource string.
        /// </summary>
        internal static string RelatedFiles {
            get {
                return ResourceManager.GetString("RelatedFiles", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RelatedSoundFileProperty resource string.
        /// </summary>
        internal static string RelatedSoundFileProperty {
            get {
                return ResourceManager.GetString("RelatedSoundFileProperty", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RelatedUrl resource string.
        /// </summary>
        internal static string RelatedUrl {
            get {
                return ResourceManager.GetString("RelatedUrl", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RelativePath resource string.
        /// </summary>
        internal static string RelativePath {
            get {
                return ResourceManager.GetString("RelativePath", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RemoteAccessLogEvent resource string.
        /// </summary>
        internal static string RemoteAccessLogEvent {
            get {
                return ResourceManager.GetString("RemoteAccessLogEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RemovableDeviceType resource string.
        /// </summary>
        internal static string RemovableDeviceType {
            get {
                return ResourceManager.GetString("RemovableDeviceType", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RemovableDrive resource string.
        /// </summary>
        internal static string RemovableDrive {
            get {
                return ResourceManager.GetString("RemovableDrive", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RemoveSearchRequest resource string.
        /// </summary>
        internal static string RemoveSearchRequest {
            get {
                return ResourceManager.GetString("RemoveSearchRequest", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RemovingFile resource string.
        /// </summary>
        internal static string RemovingFile {
            get {
                return ResourceManager.GetString("RemovingFile", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RemovingNonTextAreasAndDeSkewingPicture resource string.
        /// </summary>
        internal static string RemovingNonTextAreasAndDeSkewingPicture {
            get {
                return ResourceManager.GetString("RemovingNonTextAreasAndDeSkewingPicture", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RenderingItems resource string.
        /// </summary>
        internal static string RenderingItems {
            get {
                return ResourceManager.GetString("RenderingItems", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RenderingReport resource string.
        /// </summary>
        internal static string RenderingReport {
            get {
                return ResourceManager.GetString("RenderingReport", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RenderingReportPages resource string.
        /// </summary>
        internal static string RenderingReportPages {
            get {
                return ResourceManager.GetString("RenderingReportPages", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ReplugDeviceSubtitle resource string.
        /// </summary>
        internal static string ReplugDeviceSubtitle {
            get {
                return ResourceManager.GetString("ReplugDeviceSubtitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ReplugDeviceTitle resource string.
        /// </summary>
        internal static string ReplugDeviceTitle {
            get {
                return ResourceManager.GetString("ReplugDeviceTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ReplyToAddress resource string.
        /// </summary>
        internal static string ReplyToAddress {
            get {
                return ResourceManager.GetString("ReplyToAddress", resourceCulture);
            }
        }
        /// <summary>
        ///   Returns the cached ReportedItems resource string.
        /// </summary>
        internal static string ReportedItems {
            get {
                return ResourceManager.GetString("ReportedItems", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ReportFileIsNotFound resource string.
        /// </summary>
        internal static string ReportFileIsNotFound {
            get {
                return ResourceManager.GetString("ReportFileIsNotFound", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ReportInformation resource string.
        /// </summary>
        internal static string ReportInformation {
            get {
                return ResourceManager.GetString("ReportInformation", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ReportOptions resource string.
        /// </summary>
        internal static string ReportOptions {
            get {
                return ResourceManager.GetString("ReportOptions", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ReportsStatisticControlHeader resource string.
        /// </summary>
        internal static string ReportsStatisticControlHeader {
            get {
                return ResourceManager.GetString("ReportsStatisticControlHeader", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RequestAReadReceipt resource string.
        /// </summary>
        internal static string RequestAReadReceipt {
            get {
                return ResourceManager.GetString("RequestAReadReceipt", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RequestFilterName resource string.
        /// </summary>
        internal static string RequestFilterName {
            get {
                return ResourceManager.GetString("RequestFilterName", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RerunTheProductTitle resource string.
        /// </summary>
        internal static string RerunTheProductTitle {
            get {
                return ResourceManager.GetString("RerunTheProductTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RerunTheProductToApplyChanges resource string.
        /// </summary>
        internal static string RerunTheProductToApplyChanges {
            get {
                return ResourceManager.GetString("RerunTheProductToApplyChanges", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RerunTheProductToChangeDataPath resource string.
        /// </summary>
        internal static string RerunTheProductToChangeDataPath {
            get {
                return ResourceManager.GetString("RerunTheProductToChangeDataPath", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RerunTheProductToSeeYourLanguage resource string.
        /// </summary>
        internal static string RerunTheProductToSeeYourLanguage {
            get {
                return ResourceManager.GetString("RerunTheProductToSeeYourLanguage", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached Resolution resource string.
        /// </summary>
        internal static string Resolution {
            get {
                return ResourceManager.GetString("Resolution", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ResolutionIsNotMultipleOf8 resource string.
        /// </summary>
        internal static string ResolutionIsNotMultipleOf8 {
            get {
                return ResourceManager.GetString("ResolutionIsNotMultipleOf8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the cached ResolutionUnitProperty resource string.
        /// </summary>
        internal static string ResolutionUnitProperty {
            get {
                return ResourceManager.GetString("ResolutionUnitProperty", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached Rest resource string.
        /// </summary>
        internal static string Rest {
            get {
                return ResourceManager.GetString("Rest", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ResultOfComparationProcessNameWithMalwareNames resource string.
        /// </summary>
        internal static string ResultOfComparationProcessNameWithMalwareNames {
            get {
                return ResourceManager.GetString("ResultOfComparationProcessNameWithMalwareNames", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ResultVerifiedX resource string.
        /// </summary>
        internal static string ResultVerifiedX {
            // The text is returned unformatted. Any value meant to be shown with it must be
            // inserted by the caller.
            get {
                return ResourceManager.GetString("ResultVerifiedX", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ReturnPath resource string.
        /// </summary>
        internal static string ReturnPath {
            get {
                return ResourceManager.GetString("ReturnPath", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RetweetCount resource string.
        /// </summary>
        internal static string RetweetCount {
            get {
                return ResourceManager.GetString("RetweetCount", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RevisionProperty resource string.
        /// </summary>
        internal static string RevisionProperty {
            get {
                return ResourceManager.GetString("RevisionProperty", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RfCommChannel resource string.
        /// </summary>
        internal static string RfCommChannel {
            get {
                return ResourceManager.GetString("RfCommChannel", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RfCommChannelDescription resource string.
        /// </summary>
        internal static string RfCommChannelDescription {
            get {
                return ResourceManager.GetString("RfCommChannelDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RfCommChannelFilterName resource string.
        /// </summary>
        internal static string RfCommChannelFilterName {
            get {
                return ResourceManager.GetString("RfCommChannelFilterName", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached Ride0Finish resource string.
        /// </summary>
        internal static string Ride0Finish {
            // Ride0Finish and Ride0Start are read the same way. No formatting or argument checking
            // happens in either getter.
            get {
                return ResourceManager.GetString("Ride0Finish", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached Ride0Start resource string.
        /// </summary>
        internal static string Ride0Start {
            get {
                return ResourceManager.GetString("Ride0Start", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached Root resource string.
        /// </summary>
        internal static string Root {
            get {
                return ResourceManager.GetString("Root", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RowsPerStripProperty resource string.
        /// </summary>
        internal static string RowsPerStripProperty {
            get {
                return ResourceManager.GetString("RowsPerStripProperty", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RuleRolesValidationMsgFormat resource string.
        /// </summary>
        internal static string RuleRolesValidationMsgFormat {
            // This is the stored text only. Formatting it with the right number of arguments is up
            // to the caller, and a mismatch surfaces there, not here.
            get {
                return ResourceManager.GetString("RuleRolesValidationMsgFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RuleUsersValidationMsgFormat resource string.
        /// </summary>
        internal static string RuleUsersValidationMsgFormat {
            // This is read separately from RuleRolesValidationMsgFormat, although both are named
            // as formats. Each needs its own entry per culture.
            get {
                return ResourceManager.GetString("RuleUsersValidationMsgFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RuleValidationMsgCantDeleteLastAdmin resource string.
        /// </summary>
        internal static string RuleValidationMsgCantDeleteLastAdmin {
            get {
                return ResourceManager.GetString("RuleValidationMsgCantDeleteLastAdmin", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RuleValidationMsgCantDeleteSpecialUserRole resource string.
        /// </summary>
        internal static string RuleValidationMsgCantDeleteSpecialUserRole {
            get {
                return ResourceManager.GetString("RuleValidationMsgCantDeleteSpecialUserRole", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RunAnalysisHelpToolTip resource string.
        /// </summary>
        internal static string RunAnalysisHelpToolTip {
            get {
                return ResourceManager.GetString("RunAnalysisHelpToolTip", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RunCount resource string.
        /// </summary>
        internal static string RunCount {
            get {
                return ResourceManager.GetString("RunCount", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RunHashsetAnalysis resource string.
        /// </summary>
        internal static string RunHashsetAnalysis {
            get {
                return ResourceManager.GetString("RunHashsetAnalysis", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RunningAndroidBackupProcess resource string.
        /// </summary>
        internal static string RunningAndroidBackupProcess {
            get {
                return ResourceManager.GetString("RunningAndroidBackupProcess", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached Russian resource string.
        /// </summary>
        internal static string Russian {
            get {
                return ResourceManager.GetString("Russian", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached RussiaPostalCodeFormat resource string.
        /// </summary>
        internal static string RussiaPostalCodeFormat {
            // This key is distinct from PostalCodeFormat, so a culture lacking this entry falls
            // back through the culture chain for this key alone.
            get {
                return ResourceManager.GetString("RussiaPostalCodeFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached SamplesPerPixelProperty resource string.
        /// </summary>
        internal static string SamplesPerPixelProperty {
            get {
                return ResourceManager.GetString("SamplesPerPixelProperty", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached SaturationProperty resource string.
        /// </summary>
        internal static string SaturationProperty {
            get {
                return ResourceManager.GetString("SaturationProperty", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached SaveAsL01 resource string.
        /// </summary>
        internal static string SaveAsL01 {
            get {
                return ResourceManager.GetString("SaveAsL01", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached SaveDate resource string.
        /// </summary>
        internal static string SaveDate {
            get {
                return ResourceManager.GetString("SaveDate", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached SaveSelectedFilesToDatabase resource string.
        /// </summary>
        internal static string SaveSelectedFilesToDatabase {
            // SaveSelectedFilesToDatabase and SavingSelectedFilesToDatabase are different keys,
            // one letter-group apart. Swapping them still compiles and shows the other resource's
            // text.
            get {
                return ResourceManager.GetString("SaveSelectedFilesToDatabase", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached SaveSelectedImagesToDatabase resource string.
        /// </summary>
        internal static string SaveSelectedImagesToDatabase {
            // This is paired with SavingSelectedImagesToDatabase further down. The two names
            // differ only in their first word, and each maps to its own entry.
            get {
                return ResourceManager.GetString("SaveSelectedImagesToDatabase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the cached SavingCacheData resource string.
        /// </summary>
        internal static string SavingCacheData {
            get {
                return ResourceManager.GetString("SavingCacheData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the cached SavingCookies resource string.
        /// </summary>
        internal static string SavingCookies {
            get {
                return ResourceManager.GetString("SavingCookies", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached SavingData resource string.
        /// </summary>
        internal static string SavingData {
            get {
                return ResourceManager.GetString("SavingData", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached SavingDownloadFileData resource string.
        /// </summary>
        internal static string SavingDownloadFileData {
            get {
                return ResourceManager.GetString("SavingDownloadFileData", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached SavingFavorites resource string.
        /// </summary>
        internal static string SavingFavorites {
            get {
                return ResourceManager.GetString("SavingFavorites", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached SavingFilesAndFoldersInL01 resource string.
        /// </summary>
        internal static string SavingFilesAndFoldersInL01 {
            get {
                return ResourceManager.GetString("SavingFilesAndFoldersInL01", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached SavingFormValues resource string.
        /// </summary>
        internal static string SavingFormValues {
            get {
                return ResourceManager.GetString("SavingFormValues", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached SavingGraph resource string.
        /// </summary>
        internal static string SavingGraph {
            get {
                return ResourceManager.GetString("SavingGraph", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached SavingHistoryFor0Folder resource string.
        /// </summary>
        internal static string SavingHistoryFor0Folder {
            // No argument is applied here, so any folder value has to be put in by the caller
            // before the text is shown.
            get {
                return ResourceManager.GetString("SavingHistoryFor0Folder", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached SavingMountedImages resource string.
        /// </summary>
        internal static string SavingMountedImages {
            get {
                return ResourceManager.GetString("SavingMountedImages", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached SavingPasswords resource string.
        /// </summary>
        internal static string SavingPasswords {
            get {
                return ResourceManager.GetString("SavingPasswords", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached SavingProfileDetails resource string.
        /// </summary>
        internal static string SavingProfileDetails {
            get {
                return ResourceManager.GetString("SavingProfileDetails", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached SavingSelectedFilesToDatabase resource string.
        /// </summary>
        internal static string SavingSelectedFilesToDatabase {
            get {
                return ResourceManager.GetString("SavingSelectedFilesToDatabase", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached SavingSelectedImagesToDatabase resource string.
        /// </summary>
        internal static string SavingSelectedImagesToDatabase {
            get {
                return ResourceManager.GetString("SavingSelectedImagesToDatabase", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached SavingTypedUrls resource string.
        /// </summary>
        internal static string SavingTypedUrls {
            get {
                return ResourceManager.GetString("SavingTypedUrls", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached SavingUrls resource string.
        /// </summary>
        internal static string SavingUrls {
            get {
                return ResourceManager.GetString("SavingUrls", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ScanProcessesMemoryWithVirusTotal resource string.
        /// </summary>
        internal static string ScanProcessesMemoryWithVirusTotal {
            get {
                return ResourceManager.GetString("ScanProcessesMemoryWithVirusTotal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the cached SceneCaptureTypeProperty resource string.
        /// </summary>
        internal static string SceneCaptureTypeProperty {
            get {
                return ResourceManager.GetString("SceneCaptureTypeProperty", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached SceneTypeProperty resource string.
        /// </summary>
        internal static string SceneTypeProperty {
            get {
                return ResourceManager.GetString("SceneTypeProperty", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached ScreenName resource string.
        /// </summary>
        internal static string ScreenName {
            get {
                return ResourceManager.GetString("ScreenName", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached Search0ProfilesTaskName resource string.
        /// </summary>
        internal static string Search0ProfilesTaskName {
            // This returns raw text. The caller is responsible for any substitution before the
            // text is used as a task name.
            get {
                return ResourceManager.GetString("Search0ProfilesTaskName", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached SearchEngineCategoryName resource string.
        /// </summary>
        internal static string SearchEngineCategoryName {
            get {
                return ResourceManager.GetString("SearchEngineCategoryName", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached SearchFileIsTooBig resource string.
        /// </summary>
        internal static string SearchFileIsTooBig {
            get {
                return ResourceManager.GetString("SearchFileIsTooBig", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the cached SearchGaveNoResults resource string.
        /// </summary>
        internal static string SearchGaveNoResults {
            get {
                return ResourceManager.GetString("SearchGaveNoResults", resourceCulture);
            }
        }
    }
}
