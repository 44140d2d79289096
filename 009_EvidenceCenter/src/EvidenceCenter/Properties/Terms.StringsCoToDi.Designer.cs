namespace EvidenceCenter.Properties {
    using System;
    
    
    internal partial class Terms {
        
        /// <summary>
        ///   Looks up a localized string similar to Details for get a detailed graph if multiple connections exist between two contacts.
        /// </summary>
        internal static string ConnectionGraphDetails {
            get {
                return ResourceManager.GetString("ConnectionGraphDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connections.
        /// </summary>
        internal static string Connections {
            get {
                return ResourceManager.GetString("Connections", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connected to media.
        /// </summary>
        internal static string ConnectMediaLogEvent {
            get {
                return ResourceManager.GetString("ConnectMediaLogEvent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Constructing folder tree....
        /// </summary>
        internal static string ConstructingFolderTree {
            get {
                return ResourceManager.GetString("ConstructingFolderTree", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Construct timeline.
        /// </summary>
        internal static string ConstructTimeline {
            get {
                return ResourceManager.GetString("ConstructTimeline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Contact.
        /// </summary>
        internal static string Contact {
            get {
                return ResourceManager.GetString("Contact", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Contact List.
        /// </summary>
        internal static string ContactList {
            get {
                return ResourceManager.GetString("ContactList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Origin.
        /// </summary>
        internal static string ContactOriginTypeFilterName {
            get {
                return ResourceManager.GetString("ContactOriginTypeFilterName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Contacts.
        /// </summary>
        internal static string Contacts {
            get {
                return ResourceManager.GetString("Contacts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Editable contacts.
        /// </summary>
        internal static string ContactsStatisticControlHeader {
            get {
                return ResourceManager.GetString("ContactsStatisticControlHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Container.
        /// </summary>
        internal static string Container {
            get {
                return ResourceManager.GetString("Container", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Content of the webpage that was seen by the user.
        /// </summary>
        internal static string ContentOfTheWebPageThatWasSeenByTheUser {
            get {
                return ResourceManager.GetString("ContentOfTheWebPageThatWasSeenByTheUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Content type.
        /// </summary>
        internal static string ContentType {
            get {
                return ResourceManager.GetString("ContentType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Contrast.
        /// </summary>
        internal static string ContrastProperty {
            get {
                return ResourceManager.GetString("ContrastProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Conversation.
        /// </summary>
        internal static string Conversation {
            get {
                return ResourceManager.GetString("Conversation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Contact.
        /// </summary>
        internal static string ConversationContactFilterName {
            get {
                return ResourceManager.GetString("ConversationContactFilterName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Direction.
        /// </summary>
        internal static string ConversationDirectionFilterName {
            get {
                return ResourceManager.GetString("ConversationDirectionFilterName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Conversation.
        /// </summary>
        internal static string ConversationHtml {
            get {
                return ResourceManager.GetString("ConversationHtml", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Conversation ID.
        /// </summary>
        internal static string ConversationId {
            get {
                return ResourceManager.GetString("ConversationId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Conversations.
        /// </summary>
        internal static string Conversations {
            get {
                return ResourceManager.GetString("Conversations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cookie.
        /// </summary>
        internal static string Cookie {
            get {
                return ResourceManager.GetString("Cookie", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy &quot;{0}&quot; cookie to clipboard.
        /// </summary>
        internal static string CookieCopyFormatString {
            get {
                return ResourceManager.GetString("CookieCopyFormatString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expire time (UTC).
        /// </summary>
        internal static string CookieExpireTimeX {
            get {
                return ResourceManager.GetString("CookieExpireTimeX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Host name.
        /// </summary>
        internal static string CookieHostNameX {
            get {
                return ResourceManager.GetString("CookieHostNameX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Key.
        /// </summary>
        internal static string CookieKeyX {
            get {
                return ResourceManager.GetString("CookieKeyX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cookie list.
        /// </summary>
        internal static string CookieList {
            get {
                return ResourceManager.GetString("CookieList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modified time (UTC).
        /// </summary>
        internal static string CookieModifiedTimeX {
            get {
                return ResourceManager.GetString("CookieModifiedTimeX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cookies.
        /// </summary>
        internal static string Cookies {
            get {
                return ResourceManager.GetString("Cookies", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Secure.
        /// </summary>
        internal static string CookieSecureX {
            get {
                return ResourceManager.GetString("CookieSecureX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value.
        /// </summary>
        internal static string CookieValueFilterName {
            get {
                return ResourceManager.GetString("CookieValueFilterName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cookie.
        /// </summary>
        internal static string CookieValueX {
            get {
                return ResourceManager.GetString("CookieValueX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Coordinates.
        /// </summary>
        internal static string Coordinates {
            get {
                return ResourceManager.GetString("Coordinates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copying 0 table.
        /// </summary>
        internal static string Coping0Table {
            get {
                return ResourceManager.GetString("Coping0Table", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy attachment.
        /// </summary>
        internal static string CopyAttachment {
            get {
                return ResourceManager.GetString("CopyAttachment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy attachments to {0}.
        /// </summary>
        internal static string CopyAttachmentsToX {
            get {
                return ResourceManager.GetString("CopyAttachmentsToX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy file.
        /// </summary>
        internal static string CopyFile {
            get {
                return ResourceManager.GetString("CopyFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy files recursively (with directory structure).
        /// </summary>
        internal static string CopyFilesRecursively {
            get {
                return ResourceManager.GetString("CopyFilesRecursively", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy files to folder.
        /// </summary>
        internal static string CopyFilesToFolder {
            get {
                return ResourceManager.GetString("CopyFilesToFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy file(s) to {0}.
        /// </summary>
        internal static string CopyFilesToX {
            get {
                return ResourceManager.GetString("CopyFilesToX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copying {0}: {1}/{2} ({3} MB/s).
        /// </summary>
        internal static string CopyingDiskAtSpeedXY {
            get {
                return ResourceManager.GetString("CopyingDiskAtSpeedXY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copying file.
        /// </summary>
        internal static string CopyingFile {
            get {
                return ResourceManager.GetString("CopyingFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy: {0}. {1}/{2} copied..
        /// </summary>
        internal static string CopyingItems {
            get {
                return ResourceManager.GetString("CopyingItems", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy picture.
        /// </summary>
        internal static string CopyPicture {
            get {
                return ResourceManager.GetString("CopyPicture", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copyright.
        /// </summary>
        internal static string CopyrightProperty {
            get {
                return ResourceManager.GetString("CopyrightProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy search request.
        /// </summary>
        internal static string CopySearchRequest {
            get {
                return ResourceManager.GetString("CopySearchRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy to....
        /// </summary>
        internal static string CopyTo {
            get {
                return ResourceManager.GetString("CopyTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy to clipboard.
        /// </summary>
        internal static string CopyToClipboard {
            get {
                return ResourceManager.GetString("CopyToClipboard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Corrupted doc(s).
        /// </summary>
        internal static string CorruptedDocCarverNodeName {
            get {
                return ResourceManager.GetString("CorruptedDocCarverNodeName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Corrupted item.
        /// </summary>
        internal static string CorruptedItem {
            get {
                return ResourceManager.GetString("CorruptedItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Country.
        /// </summary>
        internal static string Country {
            get {
                return ResourceManager.GetString("Country", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Сount.
        /// </summary>
        internal static string CountShort {
            get {
                return ResourceManager.GetString("CountShort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time of creation (local).
        /// </summary>
        internal static string CreatedAt {
            get {
                return ResourceManager.GetString("CreatedAt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Created date (UTC).
        /// </summary>
        internal static string CreateDateTimeUtcProperty {
            get {
                return ResourceManager.GetString("CreateDateTimeUtcProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Creator.
        /// </summary>
        internal static string CreatedBy {
            get {
                return ResourceManager.GetString("CreatedBy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create forgery analysis report.
        /// </summary>
        internal static string CreateForgeryAnalysisReport {
            get {
                return ResourceManager.GetString("CreateForgeryAnalysisReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create mobile device backup for....
        /// </summary>
        internal static string CreateMobileDeviceBackupFor {
            get {
                return ResourceManager.GetString("CreateMobileDeviceBackupFor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create report.
        /// </summary>
        internal static string CreateReport {
            get {
                return ResourceManager.GetString("CreateReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please enter a new user name..
        /// </summary>
        internal static string CreateUserBadName {
            get {
                return ResourceManager.GetString("CreateUserBadName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Can&apos;t create user.
        /// </summary>
        internal static string CreateUserCaption {
            get {
                return ResourceManager.GetString("CreateUserCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error creating {0} user: {1}.
        /// </summary>
        internal static string CreateUserErrorCreatingUser {
            get {
                return ResourceManager.GetString("CreateUserErrorCreatingUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Evidence center user with name &quot;{0}&quot; already exists..
        /// </summary>
        internal static string CreateUserEvidenceCenterUserAlreadyExists {
            get {
                return ResourceManager.GetString("CreateUserEvidenceCenterUserAlreadyExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Passwords don&apos;t match..
        /// </summary>
        internal static string CreateUserPasswordConfirmDoesntMatch {
            get {
                return ResourceManager.GetString("CreateUserPasswordConfirmDoesntMatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SQL login &quot;{0}&quot; already exists..
        /// </summary>
        internal static string CreateUserSqlLoginAlreadyExists {
            get {
                return ResourceManager.GetString("CreateUserSqlLoginAlreadyExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Creating community set.
        /// </summary>
        internal static string CreatingCommunitySet {
            get {
                return ResourceManager.GetString("CreatingCommunitySet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Creating database schema.
        /// </summary>
        internal static string CreatingDbSchema {
            get {
                return ResourceManager.GetString("CreatingDbSchema", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Creating disk imager for {0}.
        /// </summary>
        internal static string CreatingDiskImagerForX {
            get {
                return ResourceManager.GetString("CreatingDiskImagerForX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Creating footer sections.
        /// </summary>
        internal static string CreatingFooterSections {
            get {
                return ResourceManager.GetString("CreatingFooterSections", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Creating graph layout.
        /// </summary>
        internal static string CreatingGraphLayout {
            get {
                return ResourceManager.GetString("CreatingGraphLayout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Creating header sections.
        /// </summary>
        internal static string CreatingHeaderSections {
            get {
                return ResourceManager.GetString("CreatingHeaderSections", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Creating index.
        /// </summary>
        internal static string CreatingIndex {
            get {
                return ResourceManager.GetString("CreatingIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Creating report.
        /// </summary>
        internal static string CreatingReport {
            get {
                return ResourceManager.GetString("CreatingReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Creating report for &quot;{0}&quot;.
        /// </summary>
        internal static string CreatingReportFor0 {
            get {
                return ResourceManager.GetString("CreatingReportFor0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Creating report for the node &quot;{0}&quot;.
        /// </summary>
        internal static string CreatingReportForNode0 {
            get {
                return ResourceManager.GetString("CreatingReportForNode0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Creating graph ....
        /// </summary>
        internal static string CreatingSocialGraph {
            get {
                return ResourceManager.GetString("CreatingSocialGraph", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Creation time.
        /// </summary>
        internal static string CreationTime {
            get {
                return ResourceManager.GetString("CreationTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time created (local).
        /// </summary>
        internal static string CreationTimeLocal {
            get {
                return ResourceManager.GetString("CreationTimeLocal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time created (UTC).
        /// </summary>
        internal static string CreationTimeUtc {
            get {
                return ResourceManager.GetString("CreationTimeUtc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time when the item was created.
        /// </summary>
        internal static string CreationTimeUtcDescription {
            get {
                return ResourceManager.GetString("CreationTimeUtcDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Author.
        /// </summary>
        internal static string Creator {
            get {
                return ResourceManager.GetString("Creator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Creator id.
        /// </summary>
        internal static string CreatorId {
            get {
                return ResourceManager.GetString("CreatorId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Creator name.
        /// </summary>
        internal static string CreatorName {
            get {
                return ResourceManager.GetString("CreatorName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Author.
        /// </summary>
        internal static string CreatorProperty {
            get {
                return ResourceManager.GetString("CreatorProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password should be at least 7 characters..
        /// </summary>
        internal static string CreatUserBadPassword {
            get {
                return ResourceManager.GetString("CreatUserBadPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Card name.
        /// </summary>
        internal static string CreditCardColumnCardName {
            get {
                return ResourceManager.GetString("CreditCardColumnCardName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number.
        /// </summary>
        internal static string CreditCardColumnCardNumber {
            get {
                return ResourceManager.GetString("CreditCardColumnCardNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CVV number.
        /// </summary>
        internal static string CreditCardCVV {
            get {
                return ResourceManager.GetString("CreditCardCVV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cardholder&apos;s name.
        /// </summary>
        internal static string CreditCardName {
            get {
                return ResourceManager.GetString("CreditCardName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number.
        /// </summary>
        internal static string CreditCardNumber {
            get {
                return ResourceManager.GetString("CreditCardNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Payment cards.
        /// </summary>
        internal static string CreditCards {
            get {
                return ResourceManager.GetString("CreditCards", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Credit cards list.
        /// </summary>
        internal static string CreditCardsList {
            get {
                return ResourceManager.GetString("CreditCardsList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Encryption key.
        /// </summary>
        internal static string CryptedKey {
            get {
                return ResourceManager.GetString("CryptedKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cryptocurrencies.
        /// </summary>
        internal static string CryptoCurrencies {
            get {
                return ResourceManager.GetString("CryptoCurrencies", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current database.
        /// </summary>
        internal static string CurrentDatabase {
            get {
                return ResourceManager.GetString("CurrentDatabase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current event log file: {0}.
        /// </summary>
        internal static string CurrentEvtEvtxFile0 {
            get {
                return ResourceManager.GetString("CurrentEvtEvtxFile0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current registry file {0} ({1}/{2}).
        /// </summary>
        internal static string CurrentRegistryFile {
            get {
                return ResourceManager.GetString("CurrentRegistryFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current user is not an administrator.
        ///
        ///To continue, you must have elevated access perm [rest of string was truncated]&quot;;.
        /// </summary>
        internal static string CurrentUserIsNotAdministratorContinue {
            get {
                return ResourceManager.GetString("CurrentUserIsNotAdministratorContinue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Custom rendered.
        /// </summary>
        internal static string CustomRenderedProperty {
            get {
                return ResourceManager.GetString("CustomRenderedProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dashboard.
        /// </summary>
        internal static string Dashboard {
            get {
                return ResourceManager.GetString("Dashboard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Database is not found on given location.
        ///
        ///Do you want to create a new database?.
        /// </summary>
        internal static string DatabaseIsNotFound {
            get {
                return ResourceManager.GetString("DatabaseIsNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Database version.
        /// </summary>
        internal static string DataBaseVersion {
            get {
                return ResourceManager.GetString("DataBaseVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Database will be created in the selected folder..
        /// </summary>
        internal static string DatabaseWillBeCreatedInTheSelectedFolder {
            get {
                return ResourceManager.GetString("DatabaseWillBeCreatedInTheSelectedFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data entry has offset {0:X} and length {1:X}.
        /// </summary>
        internal static string DataEntryHasOffset0AndLength1 {
            get {
                return ResourceManager.GetString("DataEntryHasOffset0AndLength1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data is not yet extracted for this profile..
        /// </summary>
        internal static string DataIsNotYetExtractedForThisProfile {
            get {
                return ResourceManager.GetString("DataIsNotYetExtractedForThisProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data profile.
        /// </summary>
        internal static string DataProfile {
            get {
                return ResourceManager.GetString("DataProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Profiles.
        /// </summary>
        internal static string DataProfiles {
            get {
                return ResourceManager.GetString("DataProfiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data profile type.
        /// </summary>
        internal static string DataProfileType {
            get {
                return ResourceManager.GetString("DataProfileType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data source.
        /// </summary>
        internal static string DataSource {
            get {
                return ResourceManager.GetString("DataSource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description of the data source.
        /// </summary>
        internal static string DataSourceDescription {
            get {
                return ResourceManager.GetString("DataSourceDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data source.
        /// </summary>
        internal static string DataSourceFilterName {
            get {
                return ResourceManager.GetString("DataSourceFilterName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parameters.
        /// </summary>
        internal static string DataSourceParameters {
            get {
                return ResourceManager.GetString("DataSourceParameters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Path.
        /// </summary>
        internal static string DataSourcePath {
            get {
                return ResourceManager.GetString("DataSourcePath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data source path where the artifact was found..
        /// </summary>
        internal static string DatasourcePathArtifactWasFoundAt {
            get {
                return ResourceManager.GetString("DatasourcePathArtifactWasFoundAt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Path to the data source of the item.
        /// </summary>
        internal static string DataSourcePathDescription {
            get {
                return ResourceManager.GetString("DataSourcePathDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data sources.
        /// </summary>
        internal static string DataSources {
            get {
                return ResourceManager.GetString("DataSources", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data source: {0}.
        /// </summary>
        internal static string DataSources0 {
            get {
                return ResourceManager.GetString("DataSources0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Editable data sources.
        /// </summary>
        internal static string DataSourcesStatisticControlHeader {
            get {
                return ResourceManager.GetString("DataSourcesStatisticControlHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date.
        /// </summary>
        internal static string Date {
            get {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date when the cookie expires.
        /// </summary>
        internal static string DateLocalWhenCookieExpires {
            get {
                return ResourceManager.GetString("DateLocalWhenCookieExpires", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date when the cookie was modified.
        /// </summary>
        internal static string DateLocalWhenCookieWasModified {
            get {
                return ResourceManager.GetString("DateLocalWhenCookieWasModified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date when this site was first visited.
        /// </summary>
        internal static string DateLocalWhenThisSiteWasFirstVisited {
            get {
                return ResourceManager.GetString("DateLocalWhenThisSiteWasFirstVisited", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date when this site was last visited.
        /// </summary>
        internal static string DateLocalWhenThisSiteWasLastVisited {
            get {
                return ResourceManager.GetString("DateLocalWhenThisSiteWasLastVisited", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date of sending.
        /// </summary>
        internal static string DateOfSending {
            get {
                return ResourceManager.GetString("DateOfSending", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date range.
        /// </summary>
        internal static string DateRangeFilterName {
            get {
                return ResourceManager.GetString("DateRangeFilterName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dates.
        /// </summary>
        internal static string Dates {
            get {
                return ResourceManager.GetString("Dates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dates and times.
        /// </summary>
        internal static string DatesAndTimes {
            get {
                return ResourceManager.GetString("DatesAndTimes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date/time.
        /// </summary>
        internal static string DateTime {
            get {
                return ResourceManager.GetString("DateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date digitized.
        /// </summary>
        internal static string DateTimeDigitizedProperty {
            get {
                return ResourceManager.GetString("DateTimeDigitizedProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date taken.
        /// </summary>
        internal static string DateTimeOriginalProperty {
            get {
                return ResourceManager.GetString("DateTimeOriginalProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date (UTC).
        /// </summary>
        internal static string DateUtc {
            get {
                return ResourceManager.GetString("DateUtc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date (UTC) when the cookie was created.
        /// </summary>
        internal static string DateUtcWhenCookieCreated {
            get {
                return ResourceManager.GetString("DateUtcWhenCookieCreated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date (UTC) when the cookie expires.
        /// </summary>
        internal static string DateUtcWhenCookieExpires {
            get {
                return ResourceManager.GetString("DateUtcWhenCookieExpires", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date (UTC) when the cookie was modified.
        /// </summary>
        internal static string DateUtcWhenCookieWasModified {
            get {
                return ResourceManager.GetString("DateUtcWhenCookieWasModified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date (UTC) when this site was first visited.
        /// </summary>
        internal static string DateUtcWhenThisSiteWasFirstVisited {
            get {
                return ResourceManager.GetString("DateUtcWhenThisSiteWasFirstVisited", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date when this site was last visited.
        /// </summary>
        internal static string DateUtcWhenThisSiteWasLastVisited {
            get {
                return ResourceManager.GetString("DateUtcWhenThisSiteWasLastVisited", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expires.
        /// </summary>
        internal static string DateWhenCookieExpires {
            get {
                return ResourceManager.GetString("DateWhenCookieExpires", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modified.
        /// </summary>
        internal static string DateWhenCookieWasModified {
            get {
                return ResourceManager.GetString("DateWhenCookieWasModified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date when the mail was received.
        /// </summary>
        internal static string DateWhenTheMailWasReceived {
            get {
                return ResourceManager.GetString("DateWhenTheMailWasReceived", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date last modified.
        /// </summary>
        internal static string DateWhenThisMailWasSent {
            get {
                return ResourceManager.GetString("DateWhenThisMailWasSent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Created.
        /// </summary>
        internal static string DateWhenThisSiteWasFirstVisited {
            get {
                return ResourceManager.GetString("DateWhenThisSiteWasFirstVisited", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modified.
        /// </summary>
        internal static string DateWhenThisSiteWasLastVisited {
            get {
                return ResourceManager.GetString("DateWhenThisSiteWasLastVisited", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dating sites data.
        /// </summary>
        internal static string DatingSitesCategoryName {
            get {
                return ResourceManager.GetString("DatingSitesCategoryName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DD device type.
        /// </summary>
        internal static string DDDeviceType {
            get {
                return ResourceManager.GetString("DDDeviceType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Decrypt.
        /// </summary>
        internal static string Decrypt {
            get {
                return ResourceManager.GetString("Decrypt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Decrypt {0} datasource with password {1}..
        /// </summary>
        internal static string Decrypt0DatasourceWith1Password {
            get {
                return ResourceManager.GetString("Decrypt0DatasourceWith1Password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Decrypting file {0}.
        /// </summary>
        internal static string DecryptingFile0 {
            get {
                return ResourceManager.GetString("DecryptingFile0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Decrypting files.
        /// </summary>
        internal static string DecryptingFiles {
            get {
                return ResourceManager.GetString("DecryptingFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Browser application.
        /// </summary>
        internal static string DefaultBrowserApp {
            get {
                return ResourceManager.GetString("DefaultBrowserApp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default gateway.
        /// </summary>
        internal static string DefaultGateway {
            get {
                return ResourceManager.GetString("DefaultGateway", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default gateway assigned by DHCP.
        /// </summary>
        internal static string DefaultGatewayAssignedByDhcp {
            get {
                return ResourceManager.GetString("DefaultGatewayAssignedByDhcp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MAC address of the gateway by DHCP.
        /// </summary>
        internal static string DefaultGatewayMac {
            get {
                return ResourceManager.GetString("DefaultGatewayMac", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default location.
        /// </summary>
        internal static string DefaultLocation {
            get {
                return ResourceManager.GetString("DefaultLocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mail application.
        /// </summary>
        internal static string DefaultMailApp {
            get {
                return ResourceManager.GetString("DefaultMailApp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default.
        /// </summary>
        internal static string DefaultProfile {
            get {
                return ResourceManager.GetString("DefaultProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All chats with no name.
        /// </summary>
        internal static string DefaultRoomName {
            get {
                return ResourceManager.GetString("DefaultRoomName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete case.
        /// </summary>
        internal static string DeleteCase {
            get {
                return ResourceManager.GetString("DeleteCase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to One of selected roles is assigned.
        ///
        ///Selected role will be deleted..
        /// </summary>
        internal static string DeleteRolesValidationWarning {
            get {
                return ResourceManager.GetString("DeleteRolesValidationWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete evidence center logins.
        /// </summary>
        internal static string DeleteUsersCaption {
            get {
                return ResourceManager.GetString("DeleteUsersCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error deleting &quot;{0}&quot; login: {1}.
        /// </summary>
        internal static string DeleteUsersErrorDeletingUser {
            get {
                return ResourceManager.GetString("DeleteUsersErrorDeletingUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to One of selected login is yourself!.
        /// </summary>
        internal static string DeleteUsersValidationWarning {
            get {
                return ResourceManager.GetString("DeleteUsersValidationWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deleting {0} hashset database.
        /// </summary>
        internal static string Deleting0HashsetDatabase {
            get {
                return ResourceManager.GetString("Deleting0HashsetDatabase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deleting case.
        /// </summary>
        internal static string DeletingCase {
            get {
                return ResourceManager.GetString("DeletingCase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deleting cases.
        /// </summary>
        internal static string DeletingCases {
            get {
                return ResourceManager.GetString("DeletingCases", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deleting data source &quot;{0}&quot;.
        /// </summary>
        internal static string DeletingDataSource0 {
            get {
                return ResourceManager.GetString("DeletingDataSource0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deleting previous extraction results for mail folder {0}.
        /// </summary>
        internal static string DeletingPreviousExtractionResultsForMailFolder0 {
            get {
                return ResourceManager.GetString("DeletingPreviousExtractionResultsForMailFolder0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deleting profile &quot;{0}&quot;.
        /// </summary>
        internal static string DeletingProfile0 {
            get {
                return ResourceManager.GetString("DeletingProfile0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deleting history.
        /// </summary>
        internal static string DeletingProfileHistory {
            get {
                return ResourceManager.GetString("DeletingProfileHistory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unregistered version of Acquisition Tool.
        ///
        ///Please purchase a license on the vendor web site..
        /// </summary>
        internal static string DemoModePleasePurchaseLicense {
            get {
                return ResourceManager.GetString("DemoModePleasePurchaseLicense", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Departure address.
        /// </summary>
        internal static string DepartureAddress {
            get {
                return ResourceManager.GetString("DepartureAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Departure geolocation.
        /// </summary>
        internal static string DepartureGeolocation {
            get {
                return ResourceManager.GetString("DepartureGeolocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Departure time (UTC).
        /// </summary>
        internal static string DepartureTimeUtc {
            get {
                return ResourceManager.GetString("DepartureTimeUtc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description.
        /// </summary>
        internal static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description.
        /// </summary>
        internal static string DescriptionFilterName {
            get {
                return ResourceManager.GetString("DescriptionFilterName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description.
        /// </summary>
        internal static string DescriptionProperty {
            get {
                return ResourceManager.GetString("DescriptionProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Editable descriptions.
        /// </summary>
        internal static string DescriptionStatisticControlHeader {
            get {
                return ResourceManager.GetString("DescriptionStatisticControlHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Destination address.
        /// </summary>
        internal static string DestinationAddress {
            get {
                return ResourceManager.GetString("DestinationAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Destination geolocation.
        /// </summary>
        internal static string DestinationGeolocation {
            get {
                return ResourceManager.GetString("DestinationGeolocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Detected.
        /// </summary>
        internal static string Detected {
            get {
                return ResourceManager.GetString("Detected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Detected ADB over network service at port {0:x}..
        /// </summary>
        internal static string DetectedAdbService {
            get {
                return ResourceManager.GetString("DetectedAdbService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Detect face.
        /// </summary>
        internal static string DetectFace {
            get {
                return ResourceManager.GetString("DetectFace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Detect forgery.
        /// </summary>
        internal static string DetectForgery {
            get {
                return ResourceManager.GetString("DetectForgery", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Detecting {0}.
        /// </summary>
        internal static string Detecting0 {
            get {
                return ResourceManager.GetString("Detecting0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Detecting {0} at {1}.
        /// </summary>
        internal static string Detecting0At1 {
            get {
                return ResourceManager.GetString("Detecting0At1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Detecting {0} at {1} offset.
        /// </summary>
        internal static string Detecting0AtProfile1 {
            get {
                return ResourceManager.GetString("Detecting0AtProfile1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Detecting face.
        /// </summary>
        internal static string DetectingFaces {
            get {
                return ResourceManager.GetString("DetectingFaces", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Detecting face on source {0}, phase 1..
        /// </summary>
        internal static string DetectingFacesOn0Phase1 {
            get {
                return ResourceManager.GetString("DetectingFacesOn0Phase1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Detection result.
        /// </summary>
        internal static string DetectionResultFilterName {
            get {
                return ResourceManager.GetString("DetectionResultFilterName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Detector.
        /// </summary>
        internal static string DetectorsResultProperty {
            get {
                return ResourceManager.GetString("DetectorsResultProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Detect porn.
        /// </summary>
        internal static string DetectPorn {
            get {
                return ResourceManager.GetString("DetectPorn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Detect text.
        /// </summary>
        internal static string DetectText {
            get {
                return ResourceManager.GetString("DetectText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Determines if a read receipt is requested for this mail..
        /// </summary>
        internal static string DeterminesIfAReadReceiptIsRequestedForThisMail {
            get {
                return ResourceManager.GetString("DeterminesIfAReadReceiptIsRequestedForThisMail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device.
        /// </summary>
        internal static string Device {
            get {
                return ResourceManager.GetString("Device", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device model description.
        /// </summary>
        internal static string DeviceModel {
            get {
                return ResourceManager.GetString("DeviceModel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device model type.
        /// </summary>
        internal static string DeviceModelType {
            get {
                return ResourceManager.GetString("DeviceModelType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device name.
        /// </summary>
        internal static string DeviceName {
            get {
                return ResourceManager.GetString("DeviceName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description.
        /// </summary>
        internal static string DeviceSettingDescriptionProperty {
            get {
                return ResourceManager.GetString("DeviceSettingDescriptionProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DHCP enabled.
        /// </summary>
        internal static string Dhcp {
            get {
                return ResourceManager.GetString("Dhcp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DHCP gateway IP.
        /// </summary>
        internal static string DhcpDefaultGateway {
            get {
                return ResourceManager.GetString("DhcpDefaultGateway", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DHCP DNS server IP.
        /// </summary>
        internal static string DhcpDnsServer {
            get {
                return ResourceManager.GetString("DhcpDnsServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DHCP Domain name.
        /// </summary>
        internal static string DhcpDomain {
            get {
                return ResourceManager.GetString("DhcpDomain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DHCP given ip address.
        /// </summary>
        internal static string DhcpIpAddress {
            get {
                return ResourceManager.GetString("DhcpIpAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DHCP lease obtained.
        /// </summary>
        internal static string DhcpLeaseObtained {
            get {
                return ResourceManager.GetString("DhcpLeaseObtained", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DHCP lease terminates.
        /// </summary>
        internal static string DhcpLeaseTerminates {
            get {
                return ResourceManager.GetString("DhcpLeaseTerminates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DNS servers.
        /// </summary>
        internal static string DhcpNameServer {
            get {
                return ResourceManager.GetString("DhcpNameServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DHCP server address.
        /// </summary>
        internal static string DhcpServer {
            get {
                return ResourceManager.GetString("DhcpServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DHCP server address.
        /// </summary>
        internal static string DhcpServerAddress {
            get {
                return ResourceManager.GetString("DhcpServerAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DHCP subnet mask.
        /// </summary>
        internal static string DhcpSubnetMask {
            get {
                return ResourceManager.GetString("DhcpSubnetMask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Digital zoom.
        /// </summary>
        internal static string DigitalZoomRatioProperty {
            get {
                return ResourceManager.GetString("DigitalZoomRatioProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dimensions.
        /// </summary>
        internal static string Dimensions {
            get {
                return ResourceManager.GetString("Dimensions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Direction from {0}: {1}%.
        /// </summary>
        internal static string DirectedLinkToolTipForContacts {
            get {
                return ResourceManager.GetString("DirectedLinkToolTipForContacts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Direction from {0}: {1}%.
        /// </summary>
        internal static string DirectedLinkToolTipForEntities {
            get {
                return ResourceManager.GetString("DirectedLinkToolTipForEntities", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Direction.
        /// </summary>
        internal static string Direction {
            get {
                return ResourceManager.GetString("Direction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Directory.
        /// </summary>
        internal static string Directory {
            get {
                return ResourceManager.GetString("Directory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Story name.
        /// </summary>
        internal static string DirectoryNameProperty {
            get {
                return ResourceManager.GetString("DirectoryNameProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disk image already exists..
        /// </summary>
        internal static string DiskImageAlreadyExists {
            get {
                return ResourceManager.GetString("DiskImageAlreadyExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot open investigation datasource (Disk can be in use or currently not available)..
        /// </summary>
        internal static string DiskImagerCantOpenDatasource {
            get {
                return ResourceManager.GetString("DiskImagerCantOpenDatasource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot open disk image for verification (the format may be not supported)..
        /// </summary>
        internal static string DiskImagerCantOpenDiskImageForVerificationX {
            get {
                return ResourceManager.GetString("DiskImagerCantOpenDiskImageForVerificationX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot open disk {0}..
        /// </summary>
        internal static string DiskImagerCantOpenDiskX {
            get {
                return ResourceManager.GetString("DiskImagerCantOpenDiskX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disk imager device information.
        /// </summary>
        internal static string DiskImagerDeviceInformation {
            get {
                return ResourceManager.GetString("DiskImagerDeviceInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disk image created successfully at {0}.
        /// </summary>
        internal static string DiskImagerImageCreatedX {
            get {
                return ResourceManager.GetString("DiskImagerImageCreatedX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disk imager image format.
        /// </summary>
        internal static string DiskImagerImageFormat {
            get {
                return ResourceManager.GetString("DiskImagerImageFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disk imager image information.
        /// </summary>
        internal static string DiskImagerImageInformation {
            get {
                return ResourceManager.GetString("DiskImagerImageInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disk imager image segment size.
        /// </summary>
        internal static string DiskImagerImageSegmentSize {
            get {
                return ResourceManager.GetString("DiskImagerImageSegmentSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disk image was verified successfully. No data loss or corruption..
        /// </summary>
        internal static string DiskImagerImageVerificationCompleted {
            get {
                return ResourceManager.GetString("DiskImagerImageVerificationCompleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disk imager path.
        /// </summary>
        internal static string DiskImagerPath {
            get {
                return ResourceManager.GetString("DiskImagerPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Read error at {0} ({1}).
        /// </summary>
        internal static string DiskImagerReadErrorXY {
            get {
                return ResourceManager.GetString("DiskImagerReadErrorXY", resourceCulture);
            }
        }
    }
}
