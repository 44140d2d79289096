namespace EvidenceCenter.Properties {
    using System;
    
    
    internal partial class Terms {
        
        /// <summary>
        ///   Looks up a localized string similar to Supported files (*.bin;*.bif;*.dd;*.dmg;*.dsk;*.e01;*.ebi;*.ewf;*.001;*.raw;*.vhd;*.vmdk;*.vmdf;... 112 more).
        /// </summary>
        internal static string DiskImagerSelectImageDlgFilter {
            get {
                return ResourceManager.GetString("DiskImagerSelectImageDlgFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select image file name.
        /// </summary>
        internal static string DiskImagerSelectImageFileNameDlgTitle {
            get {
                return ResourceManager.GetString("DiskImagerSelectImageFileNameDlgTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Verification started.
        /// </summary>
        internal static string DiskImagerVerificationStarted {
            get {
                return ResourceManager.GetString("DiskImagerVerificationStarted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disk size in bytes: {0}.
        /// </summary>
        internal static string DiskSizeInBytesXY {
            get {
                return ResourceManager.GetString("DiskSizeInBytesXY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disposable emails.
        /// </summary>
        internal static string DisposableEmailsFilterName {
            get {
                return ResourceManager.GetString("DisposableEmailsFilterName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Odd Optical Drive.
        /// </summary>
        internal static string DmgDeviceType {
            get {
                return ResourceManager.GetString("DmgDeviceType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DNS Servers.
        /// </summary>
        internal static string DnsServer {
            get {
                return ResourceManager.GetString("DnsServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DNS suffix.
        /// </summary>
        internal static string DnsSuffix {
            get {
                return ResourceManager.GetString("DnsSuffix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document.
        /// </summary>
        internal static string Document {
            get {
                return ResourceManager.GetString("Document", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document analyzer.
        /// </summary>
        internal static string DocumentAnalyzer {
            get {
                return ResourceManager.GetString("DocumentAnalyzer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document list.
        /// </summary>
        internal static string DocumentList {
            get {
                return ResourceManager.GetString("DocumentList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Documents.
        /// </summary>
        internal static string Documents {
            get {
                return ResourceManager.GetString("Documents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Character count.
        /// </summary>
        internal static string DocumentStatisticProperty {
            get {
                return ResourceManager.GetString("DocumentStatisticProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status.
        /// </summary>
        internal static string DocumentStatus {
            get {
                return ResourceManager.GetString("DocumentStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Documents with embedded files.
        /// </summary>
        internal static string DocumentsWithEmbeddedFiles {
            get {
                return ResourceManager.GetString("DocumentsWithEmbeddedFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do not detach the device while the tool acquires data..
        /// </summary>
        internal static string DoNotDetachTheDeviceWhileTheToolAcquiresData {
            get {
                return ResourceManager.GetString("DoNotDetachTheDeviceWhileTheToolAcquiresData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do not disconnect from internent while the tool acquires data..
        /// </summary>
        internal static string DoNotDisconnectFromInternentWhileTheToolAcquiresData {
            get {
                return ResourceManager.GetString("DoNotDisconnectFromInternentWhileTheToolAcquiresData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Downloaded files list.
        /// </summary>
        internal static string DownloadedFileList {
            get {
                return ResourceManager.GetString("DownloadedFileList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Downloaded files.
        /// </summary>
        internal static string DownloadedFiles {
            get {
                return ResourceManager.GetString("DownloadedFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Filename.
        /// </summary>
        internal static string DownloadedNameFilterName {
            get {
                return ResourceManager.GetString("DownloadedNameFilterName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Downloaded time.
        /// </summary>
        internal static string DownloadedTimeFilterName {
            get {
                return ResourceManager.GetString("DownloadedTimeFilterName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Downloads.
        /// </summary>
        internal static string Downloads {
            get {
                return ResourceManager.GetString("Downloads", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to save changes?.
        /// </summary>
        internal static string DoYouWantToSaveChanges {
            get {
                return ResourceManager.GetString("DoYouWantToSaveChanges", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to stop all running tasks?.
        /// </summary>
        internal static string DoYouWantToStopAllRunningTasks {
            get {
                return ResourceManager.GetString("DoYouWantToStopAllRunningTasks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drawing graph.
        /// </summary>
        internal static string DrawingGraph {
            get {
                return ResourceManager.GetString("DrawingGraph", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drive letter.
        /// </summary>
        internal static string DriveLetter {
            get {
                return ResourceManager.GetString("DriveLetter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Model.
        /// </summary>
        internal static string DriveModel {
            get {
                return ResourceManager.GetString("DriveModel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Serial number.
        /// </summary>
        internal static string DriveSerialNumber {
            get {
                return ResourceManager.GetString("DriveSerialNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drive type.
        /// </summary>
        internal static string DriveType {
            get {
                return ResourceManager.GetString("DriveType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Droid.
        /// </summary>
        internal static string Droid {
            get {
                return ResourceManager.GetString("Droid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Droid file.
        /// </summary>
        internal static string DroidFile {
            get {
                return ResourceManager.GetString("DroidFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Droid volume.
        /// </summary>
        internal static string DroidVolume {
            get {
                return ResourceManager.GetString("DroidVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  DuckDuckGo.
        /// </summary>
        internal static string DuckDuckGo {
            get {
                return ResourceManager.GetString("DuckDuckGo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A case with this name already exists.
        /// </summary>
        internal static string DuplicateCaseName {
            get {
                return ResourceManager.GetString("DuplicateCaseName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duration.
        /// </summary>
        internal static string Duration {
            get {
                return ResourceManager.GetString("Duration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The duration of this voice mail is 0 seconds..
        /// </summary>
        internal static string Duration0Seconds {
            get {
                return ResourceManager.GetString("Duration0Seconds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The duration of this voice mail is 0 seconds.
        ///Member: 1..
        /// </summary>
        internal static string Duration0SecondsMembers {
            get {
                return ResourceManager.GetString("Duration0SecondsMembers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to #### AA.
        /// </summary>
        internal static string DutchPostalCodeFormat {
            get {
                return ResourceManager.GetString("DutchPostalCodeFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Earlier first.
        /// </summary>
        internal static string EarlierFirst {
            get {
                return ResourceManager.GetString("EarlierFirst", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Early than.
        /// </summary>
        internal static string EarlyThan0 {
            get {
                return ResourceManager.GetString("EarlyThan0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  ED2K links.
        /// </summary>
        internal static string Ed2kLink {
            get {
                return ResourceManager.GetString("Ed2kLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Editing file complexity, point count.
        /// </summary>
        internal static string EDComplexity {
            get {
                return ResourceManager.GetString("EDComplexity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File creation time.
        /// </summary>
        internal static string EDDocumentFileCreationTime {
            get {
                return ResourceManager.GetString("EDDocumentFileCreationTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File modification time.
        /// </summary>
        internal static string EDDocumentFileModificationTime {
            get {
                return ResourceManager.GetString("EDDocumentFileModificationTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Editing file path.
        /// </summary>
        internal static string EDDocumentFilePath {
            get {
                return ResourceManager.GetString("EDDocumentFilePath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Editing file size, bytes.
        /// </summary>
        internal static string EDDocumentFileSizeInBytes {
            get {
                return ResourceManager.GetString("EDDocumentFileSizeInBytes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Editing docunet text.
        /// </summary>
        internal static string EDDocumentText {
            get {
                return ResourceManager.GetString("EDDocumentText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edited document type details.
        /// </summary>
        internal static string EDDocumentTypeDetails {
            get {
                return ResourceManager.GetString("EDDocumentTypeDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File open password.
        /// </summary>
        internal static string EDFileOpenPassword {
            get {
                return ResourceManager.GetString("EDFileOpenPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open password for encrypted document..
        /// </summary>
        internal static string EDFileOpenPasswordDescription {
            get {
                return ResourceManager.GetString("EDFileOpenPasswordDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File password = {0}.
        /// </summary>
        internal static string EDFilePassword0 {
            get {
                return ResourceManager.GetString("EDFilePassword0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File password for an encrypted file..
        /// </summary>
        internal static string EDFilePasswordDescription {
            get {
                return ResourceManager.GetString("EDFilePasswordDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Filter Properties.
        /// </summary>
        internal static string EditFilterProperties {
            get {
                return ResourceManager.GetString("EditFilterProperties", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Editing cycles.
        /// </summary>
        internal static string EditingCyclesProperty {
            get {
                return ResourceManager.GetString("EditingCyclesProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Editing time.
        /// </summary>
        internal static string EditingTime {
            get {
                return ResourceManager.GetString("EditingTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total edit time.
        /// </summary>
        internal static string EditTimeProperty {
            get {
                return ResourceManager.GetString("EditTimeProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit time UTC.
        /// </summary>
        internal static string EditTimeUtc {
            get {
                return ResourceManager.GetString("EditTimeUtc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document md5.
        /// </summary>
        internal static string EDMd5 {
            get {
                return ResourceManager.GetString("EDMd5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Editing document Windows protection features.
        /// </summary>
        internal static string EDProtectionFeatures {
            get {
                return ResourceManager.GetString("EDProtectionFeatures", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unprotected document.
        /// </summary>
        internal static string EDUnprotectedFile {
            get {
                return ResourceManager.GetString("EDUnprotectedFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unprotected document.
        /// </summary>
        internal static string EDUnprotectedFileDescription {
            get {
                return ResourceManager.GetString("EDUnprotectedFileDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  Email.
        /// </summary>
        internal static string Email {
            get {
                return ResourceManager.GetString("Email", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Email address.
        /// </summary>
        internal static string EMailAddress {
            get {
                return ResourceManager.GetString("EMailAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Embedded files.
        /// </summary>
        internal static string EmbeddedFilesTitle {
            get {
                return ResourceManager.GetString("EmbeddedFilesTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Folder: &apos;{0}&apos; contains file with extension X.
        /// </summary>
        internal static string EmpiricFolderContainsFileWithExtensionX {
            get {
                return ResourceManager.GetString("EmpiricFolderContainsFileWithExtensionX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Empty key.
        /// </summary>
        internal static string EmptyKey {
            get {
                return ResourceManager.GetString("EmptyKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No path is specified..
        /// </summary>
        internal static string EmptyPath {
            get {
                return ResourceManager.GetString("EmptyPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There is no URL scheme specified..
        /// </summary>
        internal static string EmptyUrlScheme {
            get {
                return ResourceManager.GetString("EmptyUrlScheme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to eMule.
        /// </summary>
        internal static string EMule {
            get {
                return ResourceManager.GetString("EMule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Download queue.
        /// </summary>
        internal static string EMuleDownloadQueue {
            get {
                return ResourceManager.GetString("EMuleDownloadQueue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Entries in shared files xml file.
        /// </summary>
        internal static string EMuleSharingFiles {
            get {
                return ResourceManager.GetString("EMuleSharingFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Encase device.
        /// </summary>
        internal static string EncaseDiskImage {
            get {
                return ResourceManager.GetString("EncaseDiskImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Encoding changed.
        /// </summary>
        internal static string EncodingChanged {
            get {
                return ResourceManager.GetString("EncodingChanged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Encoding changed. Previously extracted data will be lost. Continue?.
        /// </summary>
        internal static string EncodingChangedRereadData {
            get {
                return ResourceManager.GetString("EncodingChangedRereadData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Encrypted documents.
        /// </summary>
        internal static string EncryptedDocuments {
            get {
                return ResourceManager.GetString("EncryptedDocuments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Encrypted file.
        /// </summary>
        internal static string EncryptedFile {
            get {
                return ResourceManager.GetString("EncryptedFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Encrypted file list.
        /// </summary>
        internal static string EncryptedFileList {
            get {
                return ResourceManager.GetString("EncryptedFileList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Encrypted files.
        /// </summary>
        internal static string EncryptedFiles {
            get {
                return ResourceManager.GetString("EncryptedFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Encrypted files analyzer.
        /// </summary>
        internal static string EncryptedFilesAnalyzer {
            get {
                return ResourceManager.GetString("EncryptedFilesAnalyzer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Encrypted files and volumes.
        /// </summary>
        internal static string EncryptedFilesAndVolumes {
            get {
                return ResourceManager.GetString("EncryptedFilesAndVolumes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Encrypted file found.
        /// </summary>
        internal static string EncryptedFilesFound {
            get {
                return ResourceManager.GetString("EncryptedFilesFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Encrypted password.
        /// </summary>
        internal static string EncryptedPassword {
            get {
                return ResourceManager.GetString("EncryptedPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Encryption type.
        /// </summary>
        internal static string EncryptionType {
            get {
                return ResourceManager.GetString("EncryptionType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to End offset.
        /// </summary>
        internal static string EndOffset {
            get {
                return ResourceManager.GetString("EndOffset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to End time.
        /// </summary>
        internal static string EndTime {
            get {
                return ResourceManager.GetString("EndTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to End time UTC.
        /// </summary>
        internal static string EndTimeUtc {
            get {
                return ResourceManager.GetString("EndTimeUtc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to English.
        /// </summary>
        internal static string English {
            get {
                return ResourceManager.GetString("English", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter APP folder path.
        /// </summary>
        internal static string EnterAppFolderPathTitle {
            get {
                return ResourceManager.GetString("EnterAppFolderPathTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The above closed file is encrypted. Enter the backup password:.
        /// </summary>
        internal static string EnterIOsDeviceBackupPassword {
            get {
                return ResourceManager.GetString("EnterIOsDeviceBackupPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To access document&apos;s data the password has to be entered..
        /// </summary>
        internal static string EnterPassword {
            get {
                return ResourceManager.GetString("EnterPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter regular expression.
        /// </summary>
        internal static string EnterSearchRegularExpression {
            get {
                return ResourceManager.GetString("EnterSearchRegularExpression", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter search text.
        /// </summary>
        internal static string EnterSearchText {
            get {
                return ResourceManager.GetString("EnterSearchText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter verification code for ({0}) device:.
        /// </summary>
        internal static string EnterVerificationCodeFor0Device {
            get {
                return ResourceManager.GetString("EnterVerificationCodeFor0Device", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter Yahoo username.
        /// </summary>
        internal static string EnterYahooUsername {
            get {
                return ResourceManager.GetString("EnterYahooUsername", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Entry type.
        /// </summary>
        internal static string EntryType {
            get {
                return ResourceManager.GetString("EntryType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enumerating Android devices.
        /// </summary>
        internal static string EnumeratingAndroidDevices {
            get {
                return ResourceManager.GetString("EnumeratingAndroidDevices", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enumerating physical drives.
        /// </summary>
        internal static string EnumeratingPhysicalDrives {
            get {
                return ResourceManager.GetString("EnumeratingPhysicalDrives", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error occurred.
        /// </summary>
        internal static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error creating output directory.
        /// </summary>
        internal static string ErrorCreatingOutputDirectory {
            get {
                return ResourceManager.GetString("ErrorCreatingOutputDirectory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error mounting image file: {0}.
        /// </summary>
        internal static string ErrorMountingImageFile {
            get {
                return ResourceManager.GetString("ErrorMountingImageFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error occurred..
        /// </summary>
        internal static string ErrorOccurred {
            get {
                return ResourceManager.GetString("ErrorOccurred", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error opening {0} SQLite database..
        /// </summary>
        internal static string ErrorOpening0SqliteDatabase {
            get {
                return ResourceManager.GetString("ErrorOpening0SqliteDatabase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error opening case.
        /// </summary>
        internal static string ErrorOpeningCase {
            get {
                return ResourceManager.GetString("ErrorOpeningCase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error opening file.
        /// </summary>
        internal static string ErrorOpeningFile {
            get {
                return ResourceManager.GetString("ErrorOpeningFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error reading file with search words.
        /// </summary>
        internal static string ErrorReadingFileWithSearchWords {
            get {
                return ResourceManager.GetString("ErrorReadingFileWithSearchWords", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error writing {0}.
        /// </summary>
        internal static string ErrorWritingX {
            get {
                return ResourceManager.GetString("ErrorWritingX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Estimating number of folders to copy.
        /// </summary>
        internal static string EstimatingNumberOfFolders {
            get {
                return ResourceManager.GetString("EstimatingNumberOfFolders", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Estimating number of folders to copy: {0}.
        /// </summary>
        internal static string EstimatingNumberOfFoldersX {
            get {
                return ResourceManager.GetString("EstimatingNumberOfFoldersX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Estimating the total mail box size in bytes.
        /// </summary>
        internal static string EstimatingTheTotalMailBoxSize {
            get {
                return ResourceManager.GetString("EstimatingTheTotalMailBoxSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Event due date.
        /// </summary>
        internal static string EventDueDate {
            get {
                return ResourceManager.GetString("EventDueDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Event ID.
        /// </summary>
        internal static string EventId {
            get {
                return ResourceManager.GetString("EventId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Event location.
        /// </summary>
        internal static string EventLocation {
            get {
                return ResourceManager.GetString("EventLocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Event cluster.
        /// </summary>
        internal static string EventLogClusterFilterName {
            get {
                return ResourceManager.GetString("EventLogClusterFilterName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Event log type.
        /// </summary>
        internal static string EventLogTypeFilterName {
            get {
                return ResourceManager.GetString("EventLogTypeFilterName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Event name.
        /// </summary>
        internal static string EventName {
            get {
                return ResourceManager.GetString("EventName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Notes.
        /// </summary>
        internal static string EventNotes {
            get {
                return ResourceManager.GetString("EventNotes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Event organizer.
        /// </summary>
        internal static string EventOrganizer {
            get {
                return ResourceManager.GetString("EventOrganizer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Event organizer.
        /// </summary>
        internal static string EventOrganizerFilterName {
            get {
                return ResourceManager.GetString("EventOrganizerFilterName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Event recurrence.
        /// </summary>
        internal static string EventRecurrence {
            get {
                return ResourceManager.GetString("EventRecurrence", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Event type.
        /// </summary>
        internal static string EventType {
            get {
                return ResourceManager.GetString("EventType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Evidence Center DB files (*.adb)|*.adb.
        /// </summary>
        internal static string EvidenceCenterDbFilter {
            get {
                return ResourceManager.GetString("EvidenceCenterDbFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Evidence number.
        /// </summary>
        internal static string EvidenceNumber {
            get {
                return ResourceManager.GetString("EvidenceNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error opening Evidence Reader DB: the DB is corrupted..
        /// </summary>
        internal static string EvidenceReaderDbCorrupted {
            get {
                return ResourceManager.GetString("EvidenceReaderDbCorrupted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Evidence Reader DB files (*.ead)|*.ead.
        /// </summary>
        internal static string EvidenceReaderDbFilter {
            get {
                return ResourceManager.GetString("EvidenceReaderDbFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EVT/EVTX viewer.
        /// </summary>
        internal static string EvtEvtxViewer {
            get {
                return ResourceManager.GetString("EvtEvtxViewer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EnCase(E01 image).
        /// </summary>
        internal static string EWFDeviceType {
            get {
                return ResourceManager.GetString("EWFDeviceType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Examiner name.
        /// </summary>
        internal static string ExaminerName {
            get {
                return ResourceManager.GetString("ExaminerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Executable file name.
        /// </summary>
        internal static string ExecutableFileName {
            get {
                return ResourceManager.GetString("ExecutableFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Executable file name.
        /// </summary>
        internal static string ExecutableFileNameFilterName {
            get {
                return ResourceManager.GetString("ExecutableFileNameFilterName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Executable file size.
        /// </summary>
        internal static string ExecutableFileSize {
            get {
                return ResourceManager.GetString("ExecutableFileSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exif version.
        /// </summary>
        internal static string ExifVersionProperty {
            get {
                return ResourceManager.GetString("ExifVersionProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expired.
        /// </summary>
        internal static string Expired {
            get {
                return ResourceManager.GetString("Expired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expire date.
        /// </summary>
        internal static string ExpireDate {
            get {
                return ResourceManager.GetString("ExpireDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expire date local.
        /// </summary>
        internal static string ExpireDateLocal {
            get {
                return ResourceManager.GetString("ExpireDateLocal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expire date UTC.
        /// </summary>
        internal static string ExpireDateUtc {
            get {
                return ResourceManager.GetString("ExpireDateUtc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exporting EvidenceReader data to ({0}).
        /// </summary>
        internal static string ExportingEvidenceReaderDataTo0 {
            get {
                return ResourceManager.GetString("ExportingEvidenceReaderDataTo0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export selected items to Google Earth.
        /// </summary>
        internal static string ExportSelectedItemsToGoogleEarth {
            get {
                return ResourceManager.GetString("ExportSelectedItemsToGoogleEarth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KML files.
        /// </summary>
        internal static string ExportSelectedItemsToGoogleEarthFileTypeDescription {
            get {
                return ResourceManager.GetString("ExportSelectedItemsToGoogleEarthFileTypeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exposure bias value.
        /// </summary>
        internal static string ExposureBiasValueProperty {
            get {
                return ResourceManager.GetString("ExposureBiasValueProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exposure Index.
        /// </summary>
        internal static string ExposureIndexProperty {
            get {
                return ResourceManager.GetString("ExposureIndexProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exposure mode.
        /// </summary>
        internal static string ExposureModeProperty {
            get {
                return ResourceManager.GetString("ExposureModeProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exposure program.
        /// </summary>
        internal static string ExposureProgramProperty {
            get {
                return ResourceManager.GetString("ExposureProgramProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exposure time.
        /// </summary>
        internal static string ExposureTimeProperty {
            get {
                return ResourceManager.GetString("ExposureTimeProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to External from IP.
        /// </summary>
        internal static string ExternalFromIp {
            get {
                return ResourceManager.GetString("ExternalFromIp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to External to IP.
        /// </summary>
        internal static string ExternalToIp {
            get {
                return ResourceManager.GetString("ExternalToIp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extract data.
        /// </summary>
        internal static string ExtractData {
            get {
                return ResourceManager.GetString("ExtractData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extract data. Task: {0}, profile: {1}.
        /// </summary>
        internal static string ExtractDataTaskNameXProfileY {
            get {
                return ResourceManager.GetString("ExtractDataTaskNameXProfileY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You have changed setting that require to extract data again. This will lead to the loss of previously extracted data..
        /// </summary>
        internal static string ExtractedDataWillBeLost {
            get {
                return ResourceManager.GetString("ExtractedDataWillBeLost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extracted keyframes.
        /// </summary>
        internal static string ExtractedKeyFramesNode {
            get {
                return ResourceManager.GetString("ExtractedKeyFramesNode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extract history: Adding messages to case{0}({1}).
        /// </summary>
        internal static string ExtractHistoryAddingMessagesToCase {
            get {
                return ResourceManager.GetString("ExtractHistoryAddingMessagesToCase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extracting backup from archive.
        /// </summary>
        internal static string ExtractingBackupFromArchive {
            get {
                return ResourceManager.GetString("ExtractingBackupFromArchive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading cache.
        /// </summary>
        internal static string ExtractingCache {
            get {
                return ResourceManager.GetString("ExtractingCache", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extracting contacts.
        /// </summary>
        internal static string ExtractingContacts {
            get {
                return ResourceManager.GetString("ExtractingContacts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extracting cookies.
        /// </summary>
        internal static string ExtractingCookies {
            get {
                return ResourceManager.GetString("ExtractingCookies", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extracting credit cards.
        /// </summary>
        internal static string ExtractingCreditCards {
            get {
                return ResourceManager.GetString("ExtractingCreditCards", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extracting data.
        /// </summary>
        internal static string ExtractingData {
            get {
                return ResourceManager.GetString("ExtractingData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extracting data at {0} MB/sec....
        /// </summary>
        internal static string ExtractingDataAt0MbSec {
            get {
                return ResourceManager.GetString("ExtractingDataAt0MbSec", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extracting data for {0} application. 
        ///Extraction profile: {1}. 
        ///Extraction set: {2}..
        /// </summary>
        internal static string ExtractingDataFor0Application {
            get {
                return ResourceManager.GetString("ExtractingDataFor0Application", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extracting downloads.
        /// </summary>
        internal static string ExtractingDownloads {
            get {
                return ResourceManager.GetString("ExtractingDownloads", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extracting favorites.
        /// </summary>
        internal static string ExtractingFavorites {
            get {
                return ResourceManager.GetString("ExtractingFavorites", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extracting form values.
        /// </summary>
        internal static string ExtractingFormValues {
            get {
                return ResourceManager.GetString("ExtractingFormValues", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extracting geolocated artifacts.
        /// </summary>
        internal static string ExtractingGeolocatedArtifacts {
            get {
                return ResourceManager.GetString("ExtractingGeolocatedArtifacts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extracting history from &apos;{0}&apos;.
        /// </summary>
        internal static string ExtractingHistoryFromX {
            get {
                return ResourceManager.GetString("ExtractingHistoryFromX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extracting keyframes.
        /// </summary>
        internal static string ExtractingKeyFrames {
            get {
                return ResourceManager.GetString("ExtractingKeyFrames", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extracting mail from folder: {0}.
        /// </summary>
        internal static string ExtractingMailFromFolderX {
            get {
                return ResourceManager.GetString("ExtractingMailFromFolderX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extracting mail from folder: {0}, {1}%.
        /// </summary>
        internal static string ExtractingMailFromFolderXPercent {
            get {
                return ResourceManager.GetString("ExtractingMailFromFolderXPercent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extracting mails.
        /// </summary>
        internal static string ExtractingMails {
            get {
                return ResourceManager.GetString("ExtractingMails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extracting messages.
        /// </summary>
        internal static string ExtractingMessages {
            get {
                return ResourceManager.GetString("ExtractingMessages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Getting metadata from picture {0}.
        /// </summary>
        internal static string ExtractingMetadataFromPicture0 {
            get {
                return ResourceManager.GetString("ExtractingMetadataFromPicture0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extracting passwords.
        /// </summary>
        internal static string ExtractingPasswords {
            get {
                return ResourceManager.GetString("ExtractingPasswords", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prefetch files.
        /// </summary>
        internal static string ExtractingPrefetchFiles {
            get {
                return ResourceManager.GetString("ExtractingPrefetchFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading registry.
        /// </summary>
        internal static string ExtractingRegistry {
            get {
                return ResourceManager.GetString("ExtractingRegistry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extracting sessions.
        /// </summary>
        internal static string ExtractingSessions {
            get {
                return ResourceManager.GetString("ExtractingSessions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extracting text {0}.
        /// </summary>
        internal static string ExtractingTextAndMetadataFor0 {
            get {
                return ResourceManager.GetString("ExtractingTextAndMetadataFor0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Image to text.
        /// </summary>
        internal static string ExtractingTextFromPicture {
            get {
                return ResourceManager.GetString("ExtractingTextFromPicture", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extracting top sites.
        /// </summary>
        internal static string ExtractingTopSites {
            get {
                return ResourceManager.GetString("ExtractingTopSites", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extracting urls.
        /// </summary>
        internal static string ExtractingUrls {
            get {
                return ResourceManager.GetString("ExtractingUrls", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extracting windows notifications.
        /// </summary>
        internal static string ExtractingWindowsNotifications {
            get {
                return ResourceManager.GetString("ExtractingWindowsNotifications", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extraction method.
        /// </summary>
        internal static string ExtractionMethod {
            get {
                return ResourceManager.GetString("ExtractionMethod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extract keyframes from checked videos.
        /// </summary>
        internal static string ExtractKeyFramesFromCheckedVideos {
            get {
                return ResourceManager.GetString("ExtractKeyFramesFromCheckedVideos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Face.
        /// </summary>
        internal static string Face {
            get {
                return ResourceManager.GetString("Face", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Face detection.
        /// </summary>
        internal static string FaceDetection {
            get {
                return ResourceManager.GetString("FaceDetection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Detecting faces.
        /// </summary>
        internal static string FaceDetectorOperationName {
            get {
                return ResourceManager.GetString("FaceDetectorOperationName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to create a report.
        /// </summary>
        internal static string FailedToCreateAReport {
            get {
                return ResourceManager.GetString("FailedToCreateAReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shutdown.
        /// </summary>
        internal static string FatalButtonText {
            get {
                return ResourceManager.GetString("FatalButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fatal error.
        /// </summary>
        internal static string FatalError {
            get {
                return ResourceManager.GetString("FatalError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Favorite.
        /// </summary>
        internal static string Favorite {
            get {
                return ResourceManager.GetString("Favorite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Favorited.
        /// </summary>
        internal static string Favorited {
            get {
                return ResourceManager.GetString("Favorited", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Favorite name.
        /// </summary>
        internal static string FavoriteNameFilterName {
            get {
                return ResourceManager.GetString("FavoriteNameFilterName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Favorites.
        /// </summary>
        internal static string Favorites {
            get {
                return ResourceManager.GetString("Favorites", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of favorites.
        /// </summary>
        internal static string FavoritesCount {
            get {
                return ResourceManager.GetString("FavoritesCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Favorites list.
        /// </summary>
        internal static string FavoritesList {
            get {
                return ResourceManager.GetString("FavoritesList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File access time.
        /// </summary>
        internal static string FDFileAccessTime {
            get {
                return ResourceManager.GetString("FDFileAccessTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File creation time.
        /// </summary>
        internal static string FDFileCreationTime {
            get {
                return ResourceManager.GetString("FDFileCreationTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File modification time.
        /// </summary>
        internal static string FDFileModificationTime {
            get {
                return ResourceManager.GetString("FDFileModificationTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File path.
        /// </summary>
        internal static string FDFilePath {
            get {
                return ResourceManager.GetString("FDFilePath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File size.
        /// </summary>
        internal static string FDFileSizeInBytes {
            get {
                return ResourceManager.GetString("FDFileSizeInBytes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Features config is invalid.
        /// </summary>
        internal static string FeaturesConfigIsInvalid {
            get {
                return ResourceManager.GetString("FeaturesConfigIsInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to XML files (*.xml)|*.xml.
        /// </summary>
        internal static string FeaturesXmlFileFilter {
            get {
                return ResourceManager.GetString("FeaturesXmlFileFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Features config.
        /// </summary>
        internal static string FeauturesConfig {
            get {
                return ResourceManager.GetString("FeauturesConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Female.
        /// </summary>
        internal static string FemaleGender {
            get {
                return ResourceManager.GetString("FemaleGender", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Field filter.
        /// </summary>
        internal static string FieldFilterName {
            get {
                return ResourceManager.GetString("FieldFilterName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Field name.
        /// </summary>
        internal static string FieldName {
            get {
                return ResourceManager.GetString("FieldName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Field value.
        /// </summary>
        internal static string FieldValue {
            get {
                return ResourceManager.GetString("FieldValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File.
        /// </summary>
        internal static string File {
            get {
                return ResourceManager.GetString("File", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File &apos;{0}&apos; exists! Overwrite it?.
        /// </summary>
        internal static string File0ExistsOverwrite {
            get {
                return ResourceManager.GetString("File0ExistsOverwrite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File &apos;{0}&apos; is duplicate and is not copied.
        /// </summary>
        internal static string File0IsDuplicateAndIsNotCopied {
            get {
                return ResourceManager.GetString("File0IsDuplicateAndIsNotCopied", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File access time from DestList UTC.
        /// </summary>
        internal static string FileAccessTimeFromDestListUTC {
            get {
                return ResourceManager.GetString("FileAccessTimeFromDestListUTC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File attribute.
        /// </summary>
        internal static string FileAttribute {
            get {
                return ResourceManager.GetString("FileAttribute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File creation time.
        /// </summary>
        internal static string FileCreationTimeProperty {
            get {
                return ResourceManager.GetString("FileCreationTimeProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Creation date.
        /// </summary>
        internal static string FileDateFilterName {
            get {
                return ResourceManager.GetString("FileDateFilterName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File &apos;{0}&apos; already exists. If you want to copy the file, use another destination folder.
        /// </summary>
        internal static string FileExists {
            get {
                return ResourceManager.GetString("FileExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File has embedded jpeg filter.
        /// </summary>
        internal static string FileHasEmbeddedFilesFilterName {
            get {
                return ResourceManager.GetString("FileHasEmbeddedFilesFilterName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File hash entry item list.
        /// </summary>
        internal static string FileHashEntryItemList {
            get {
                return ResourceManager.GetString("FileHashEntryItemList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File item list.
        /// </summary>
        internal static string FileItemList {
            get {
                return ResourceManager.GetString("FileItemList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File last access time.
        /// </summary>
        internal static string FileLastAccessTimeProperty {
            get {
                return ResourceManager.GetString("FileLastAccessTimeProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;It is not calculated&gt;.
        /// </summary>
        internal static string FileListCellValueNotCalculated {
            get {
                return ResourceManager.GetString("FileListCellValueNotCalculated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File local offset.
        /// </summary>
        internal static string FileLocalOffset {
            get {
                return ResourceManager.GetString("FileLocalOffset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This is the distance from the beginning of the disk or image.
        /// </summary>
        internal static string FileLocalOffsetDescription {
            get {
                return ResourceManager.GetString("FileLocalOffsetDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File &apos;{0}&apos; is too big (more than 1 GB), search may took too much time. Continue?.
        /// </summary>
        internal static string FileLooksTooBigAndSearchMayTookTooMuchTime {
            get {
                return ResourceManager.GetString("FileLooksTooBigAndSearchMayTookTooMuchTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File modification time.
        /// </summary>
        internal static string FileModificationTimeProperty {
            get {
                return ResourceManager.GetString("FileModificationTimeProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File name.
        /// </summary>
        internal static string FileName {
            get {
                return ResourceManager.GetString("FileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File name.
        /// </summary>
        internal static string FileNameProperty {
            get {
                return ResourceManager.GetString("FileNameProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File &apos;{0}&apos; not found. Skipped..
        /// </summary>
        internal static string FileNotFound {
            get {
                return ResourceManager.GetString("FileNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File origin.
        /// </summary>
        internal static string FileOriginFilterName {
            get {
                return ResourceManager.GetString("FileOriginFilterName", resourceCulture);
            }
        }
    }
}
