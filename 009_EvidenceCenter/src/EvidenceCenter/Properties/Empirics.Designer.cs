namespace EvidenceCenter.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Этот класс создан автоматически средством StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Empirics {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Empirics() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("EvidenceCenter.Properties.Empirics", typeof(Empirics).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread&apos;s CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All subfolders are numeric.
        /// </summary>
        internal static string AllSubfoldersAreNumeric {
            get {
                return ResourceManager.GetString("AllSubfoldersAreNumeric", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BlackBerry backup (.bbb) and Device Switch Package (.dsp) files found inside the folder.
        /// </summary>
        internal static string BlackberryBackupFilesFound {
            get {
                return ResourceManager.GetString("BlackberryBackupFilesFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cache2 folder exists and cache2 entries files exist within the folder.
        /// </summary>
        internal static string CacheEmpiricFF {
            get {
                return ResourceManager.GetString("CacheEmpiricFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;Cache&quot; sub-folder exists and the &quot;Cache&quot; folder contains file &quot;{0}&quot;.
        /// </summary>
        internal static string CacheEmpiricForChromeFolderContainsFile0 {
            get {
                return ResourceManager.GetString("CacheEmpiricForChromeFolderContainsFile0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IE Edge cache folder &quot;{0}&quot; contains database &quot;{1}&quot;.
        /// </summary>
        internal static string CacheEmpiricIEFolderContains0FileAndMarker1 {
            get {
                return ResourceManager.GetString("CacheEmpiricIEFolderContains0FileAndMarker1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Firefox &quot;cookies&quot; file exists inside the folder.
        /// </summary>
        internal static string CookiesEmpiricFirefoxFolderContains0File {
            get {
                return ResourceManager.GetString("CookiesEmpiricFirefoxFolderContains0File", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;Cookies&quot; file &quot;{0}&quot; exists.
        /// </summary>
        internal static string CookiesEmpiricForChromeFolderContainsFile0 {
            get {
                return ResourceManager.GetString("CookiesEmpiricForChromeFolderContainsFile0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to .dat file contains signature &quot;Miranda ICQ&quot; and &quot;Miranda offline&quot; inside.
        /// </summary>
        internal static string DatFileContainsMirandaSignature {
            get {
                return ResourceManager.GetString("DatFileContainsMirandaSignature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;Favicons&quot; file exits in the folder.
        /// </summary>
        internal static string FavoritesEmpiricForChrome {
            get {
                return ResourceManager.GetString("FavoritesEmpiricForChrome", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;Favorites&quot; folder exists, and it contains files of extension .url.
        /// </summary>
        internal static string FavoritesEmpiricIE {
            get {
                return ResourceManager.GetString("FavoritesEmpiricIE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File has Outlook mailbox extension.
        /// </summary>
        internal static string FileHasOutlookMailboxExtension {
            get {
                return ResourceManager.GetString("FileHasOutlookMailboxExtension", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File has .X extension.
        /// </summary>
        internal static string FileHasXExtension {
            get {
                return ResourceManager.GetString("FileHasXExtension", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File is a database file containing valid table with browsing history records.
        /// </summary>
        internal static string FileIsAValidHistoryDB {
            get {
                return ResourceManager.GetString("FileIsAValidHistoryDB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File size is greater than {0} bytes.
        /// </summary>
        internal static string FileIsBiggerThanXBytes {
            get {
                return ResourceManager.GetString("FileIsBiggerThanXBytes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File name is a date.
        /// </summary>
        internal static string FileNameIsDate {
            get {
                return ResourceManager.GetString("FileNameIsDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File name is numeric.
        /// </summary>
        internal static string FileNameIsNumeric {
            get {
                return ResourceManager.GetString("FileNameIsNumeric", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There are several database files in the folder containing Gmail offline data.
        /// </summary>
        internal static string FolderContainsFilesWithGmailOfflineDatabases {
            get {
                return ResourceManager.GetString("FolderContainsFilesWithGmailOfflineDatabases", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Folder contains one or more files of extension .idx or .mbx or .mmf or .msf or .wab or .dbx.
        /// </summary>
        internal static string FolderContainsFilesWithOutlookExpressHistoryExtention {
            get {
                return ResourceManager.GetString("FolderContainsFilesWithOutlookExpressHistoryExtention", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Folder contains file &quot;logDB&quot;.
        /// </summary>
        internal static string FolderContainsLogDBFile {
            get {
                return ResourceManager.GetString("FolderContainsLogDBFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Folder contains one or most .msf or .mork-files.
        /// </summary>
        internal static string FolderContainsMsfMork {
            get {
                return ResourceManager.GetString("FolderContainsMsfMork", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Folder contains at least one .X file.
        /// </summary>
        internal static string FolderContainsXFile {
            get {
                return ResourceManager.GetString("FolderContainsXFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Folder &quot;name&quot; contains the following symbol &quot;{0}&quot;.
        /// </summary>
        internal static string FolderNameContainsTheFollowingSymbolX {
            get {
                return ResourceManager.GetString("FolderNameContainsTheFollowingSymbolX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Folder name contains &quot;underscore&quot; character &quot;_&quot;.
        /// </summary>
        internal static string FolderNameContainsUnderscoreCharacter {
            get {
                return ResourceManager.GetString("FolderNameContainsUnderscoreCharacter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Folder name is numeric.
        /// </summary>
        internal static string FolderNameIsNumeric {
            get {
                return ResourceManager.GetString("FolderNameIsNumeric", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Folder has &quot;{0}&quot; name.
        /// </summary>
        internal static string FolderNameIsX {
            get {
                return ResourceManager.GetString("FolderNameIsX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Folder name matches SIM-profile&apos;s rules (i.e. consists of 32 ASCII characters, starts with a digit 0-9 or lowercase letter a-f).
        /// </summary>
        internal static string FolderNameMatchesSIMProfileRules {
            get {
                return ResourceManager.GetString("FolderNameMatchesSIMProfileRules", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to dot/dot/X folder path contains {0}.
        /// </summary>
        internal static string FolderPathContains {
            get {
                return ResourceManager.GetString("FolderPathContains", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Folder path contains &quot;Aign&quot;, &quot;ICQ&quot;, &quot;Jabber&quot;, &quot;MSN&quot;, &quot;Skype&quot; or &quot;AIM&quot; messenger name.
        /// </summary>
        internal static string FolderPathContainsMessengerName {
            get {
                return ResourceManager.GetString("FolderPathContainsMessengerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Folder contains file &quot;formhistory.sqlite&quot; and the file is valid table with &quot;fieldname&quot;, &quot;value&quot; and &quot;timesUsed&quot; records.
        /// </summary>
        internal static string FormHistoryEmpiricFF {
            get {
                return ResourceManager.GetString("FormHistoryEmpiricFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Empiric for Microsoft Edge Auto Fill Internet Explorer content:
        ///&quot;Contains file Webcache\WebCacheV01.dat and&quot;
        ///&quot;Folder Packages\1527c705-839a-4832-9118-54d4Bd6a0c89_1x32ey65ektta is presented and&quot;
        ///&quot;Subfolder AC named 1527c705-839a-4832-9118-54d4Bd6a0c89_1x32ey65ektta is presented and&quot;
        ///&quot;Folder Microsoft contains file privateHistory.dat and&quot;
        ///&quot;a) Check  1  runs version 19.17134.1.0, and if check  1  is negative and&quot;
        ///&quot;b) check  2  is positive and Folder privateHistory/Containers is presented and&quot;
        ///&quot;Directory privateHistory/Containers has x file and&quot;
        /// [rest of string was truncated]&quot;;.
        /// </summary>
        internal static string FormValuesEmpiricChrome {
            get {
                return ResourceManager.GetString("FormValuesEmpiricChrome", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Empiric for form values&apos; content:
        ///&quot;Contains file ESE_Table_CATEGORY_FORMSTORE.dat.mpd and&quot;
        ///&quot;file ESE_Table_PATTERNSTORE.dat.mpd and&quot;
        ///&quot;file ESE_Table_VALUESTORE.dat.mpd.&quot;.
        /// </summary>
        internal static string FormValuesEmpiricIE {
            get {
                return ResourceManager.GetString("FormValuesEmpiricIE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Folder contains file &quot;places.sqlite&quot; and the file is valid table with user&apos;s visits records.
        /// </summary>
        internal static string HistoryEmpiricFF {
            get {
                return ResourceManager.GetString("HistoryEmpiricFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;History&quot; sub-folder exists and the &quot;History&quot; folder contains file &quot;{0}&quot;.
        /// </summary>
        internal static string HistoryEmpiricForChrome {
            get {
                return ResourceManager.GetString("HistoryEmpiricForChrome", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;{0}&quot; cookies folder contains &quot;{1}&quot; file.
        /// </summary>
        internal static string IeCookieEmpiricsFolderName0ContainsFile1 {
            get {
                return ResourceManager.GetString("IeCookieEmpiricsFolderName0ContainsFile1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No files inside, only folders.
        /// </summary>
        internal static string NoFilesInsideOnlyFolders {
            get {
                return ResourceManager.GetString("NoFilesInsideOnlyFolders", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No files inside subfolder {0}, only folders.
        /// </summary>
        internal static string NoFilesInsideSubfolderXOnlyFolders {
            get {
                return ResourceManager.GetString("NoFilesInsideSubfolderXOnlyFolders", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Folder contains only files, no folders are inside.
        /// </summary>
        internal static string NoFoldersInsideOnlyFiles {
            get {
                return ResourceManager.GetString("NoFoldersInsideOnlyFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Contains only files, no folders are inside subfolder {0}.
        /// </summary>
        internal static string NoFoldersInsideSubfoldersOnlyFiles {
            get {
                return ResourceManager.GetString("NoFoldersInsideSubfoldersOnlyFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OneOrMore {0} Files Found Inside.
        /// </summary>
        internal static string OneOrMoreXFilesFoundInside {
            get {
                return ResourceManager.GetString("OneOrMoreXFilesFoundInside", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Folder contains file &quot;signons.sqlite&quot; and the file is valid table with &quot;encryptedUsername&quot;, &quot;encryptedPassword&quot; and &quot;hostname&quot; records.
        /// </summary>
        internal static string PasswordEmpiricFF {
            get {
                return ResourceManager.GetString("PasswordEmpiricFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Folder contains file &quot;index.dat&quot; and &quot;index.dat&quot; contains url &quot;sql:signon:&quot;, so it&apos;s IE password folder.
        /// </summary>
        internal static string PasswordEmpiricIE {
            get {
                return ResourceManager.GetString("PasswordEmpiricIE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Folder contains file &quot;Login Data&quot; and the file is valid Passwords file.
        /// </summary>
        internal static string PasswordsEmpiricForChrome {
            get {
                return ResourceManager.GetString("PasswordsEmpiricForChrome", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pidgin history file &quot;{0}&quot; found.
        /// </summary>
        internal static string PidginHistoryFileXFound {
            get {
                return ResourceManager.GetString("PidginHistoryFileXFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Profile subfolder has &quot;{0}&quot; name..
        /// </summary>
        internal static string ProfileSubfolderHas0Name {
            get {
                return ResourceManager.GetString("ProfileSubfolderHas0Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Registry file found.
        /// </summary>
        internal static string RegistryFileFound {
            get {
                return ResourceManager.GetString("RegistryFileFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Empiric for Safari Bookmarks file content: &quot;Contains Safari bookmark file in XML format and &quot;.
        /// </summary>
        internal static string SafariBookmarksEmpiric {
            get {
                return ResourceManager.GetString("SafariBookmarksEmpiric", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Empiric for Safari Cache content is: &quot;Folder contains file starts with &apos;cache&apos; or folders &apos;Cache, &apos;Cache.db&apos; &quot; and &quot;File &apos;Cache.db&apos; is SQLite database file with tables &apos;cfurl_cache_receiver_data&apos; and &apos;cfurl_cache_response&apos; &quot;.
        /// </summary>
        internal static string SafariCacheEmpiric {
            get {
                return ResourceManager.GetString("SafariCacheEmpiric", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Empiric for Safari Cookies file content: &quot;Cookie file is in the text or binary format and issued by Safari and &quot;.
        /// </summary>
        internal static string SafariCookiesEmpiric {
            get {
                return ResourceManager.GetString("SafariCookiesEmpiric", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Empiric for Safari Downloads file content: &quot;File contains Safari Downloads.plist in xml format&quot;.
        /// </summary>
        internal static string SafariDownloadsEmpiric {
            get {
                return ResourceManager.GetString("SafariDownloadsEmpiric", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Empiric for Safari Form Values file content: &quot;Contains Form Values file in plist (XML) format and &quot;.
        /// </summary>
        internal static string SafariFormValuesEmpiric {
            get {
                return ResourceManager.GetString("SafariFormValuesEmpiric", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Empiric for Safari History file content: &quot;Contains file History.plist in xml format and &quot;.
        /// </summary>
        internal static string SafariHistoryEmpiric {
            get {
                return ResourceManager.GetString("SafariHistoryEmpiric", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Empiric for Safari Passwords file content: &quot;File is Safari Password file in Binary format or plist-xml format and &quot;.
        /// </summary>
        internal static string SafariPasswordsEmpiric {
            get {
                return ResourceManager.GetString("SafariPasswordsEmpiric", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Empiric for Safari Top Sites content: &quot;Top Sites file exists and folder contains file &apos;TopSites&apos; or file &apos;topsites.plist&apos; and &quot;.
        /// </summary>
        internal static string SafariTopSitesEmpiric {
            get {
                return ResourceManager.GetString("SafariTopSitesEmpiric", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Single non-numeric subfolder &quot;{0}&quot; exists.
        /// </summary>
        internal static string SingleNonNumericSubfolderXExists {
            get {
                return ResourceManager.GetString("SingleNonNumericSubfolderXExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Skype history file &quot;{0}&quot; found.
        /// </summary>
        internal static string SkypeHistoryFileXFound {
            get {
                return ResourceManager.GetString("SkypeHistoryFileXFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Folder contains file &quot;index.dat&quot; and &quot;index.dat&quot; contains url &quot;:Host: typedurlsTime&quot;, so it&apos;s IE visits folder.
        /// </summary>
        internal static string TypedUrlsEmpiricIE {
            get {
                return ResourceManager.GetString("TypedUrlsEmpiricIE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Folder contains index.dat and this file contains URL.
        /// </summary>
        internal static string urlEmpiricIE {
            get {
                return ResourceManager.GetString("urlEmpiricIE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Subfolder &quot;_&quot; and file &quot;_uin_0&quot; exist.
        /// </summary>
        internal static string X_uinXFileExists {
            get {
                return ResourceManager.GetString("X_uinXFileExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default AIM history folder found.
        /// </summary>
        internal static string XDefaultAIMHistoryFolderFound {
            get {
                return ResourceManager.GetString("XDefaultAIMHistoryFolderFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Subfolder &quot;..&quot; and subfolder &quot;{0}&quot; exist.
        /// </summary>
        internal static string XdotsXSubfolderExists {
            get {
                return ResourceManager.GetString("XdotsXSubfolderExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File &quot;{0}&quot; exists inside the profile folder.
        /// </summary>
        internal static string XFileExistsInsideTheProfileFolder {
            get {
                return ResourceManager.GetString("XFileExistsInsideTheProfileFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Several {0} files are found.
        /// </summary>
        internal static string XFilesAreFound {
            get {
                return ResourceManager.GetString("XFilesAreFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Subfolder &quot;{0}&quot; exists.
        /// </summary>
        internal static string XSubfolderExists {
            get {
                return ResourceManager.GetString("XSubfolderExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Subfolder &quot;{0}&quot; and subfolder &quot;{0}&quot; exist.
        /// </summary>
        internal static string XXSubfolderExists {
            get {
                return ResourceManager.GetString("XXSubfolderExists", resourceCulture);
            }
        }
    }
}
