namespace EvidenceCenter.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class MenuItems {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal MenuItems() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("EvidenceCenter.Properties.MenuItems", typeof(MenuItems).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AdditionalEncodings {
            get {
                return ResourceManager.GetString("AdditionalEncodings", resourceCulture);
            }
        }
        
        internal static string Analyze {
            get {
                return ResourceManager.GetString("Analyze", resourceCulture);
            }
        }
        
        internal static string AnalyzeWithoutPassword {
            get {
                return ResourceManager.GetString("AnalyzeWithoutPassword", resourceCulture);
            }
        }
        
        internal static string BookmarkThisItem {
            get {
                return ResourceManager.GetString("BookmarkThisItem", resourceCulture);
            }
        }
        
        internal static string BookmarkThisMessage {
            get {
                return ResourceManager.GetString("BookmarkThisMessage", resourceCulture);
            }
        }
        
        internal static string ChangeTimeZone {
            get {
                return ResourceManager.GetString("ChangeTimeZone", resourceCulture);
            }
        }
        
        internal static string CopyEmbeddedFilesToFolder {
            get {
                return ResourceManager.GetString("CopyEmbeddedFilesToFolder", resourceCulture);
            }
        }
        
        internal static string CopyItemText {
            get {
                return ResourceManager.GetString("CopyItemText", resourceCulture);
            }
        }
        
        internal static string CopyName {
            get {
                return ResourceManager.GetString("CopyName", resourceCulture);
            }
        }
        
        internal static string CopyUINOrSN {
            get {
                return ResourceManager.GetString("CopyUINOrSN", resourceCulture);
            }
        }
        
        internal static string CreateNewBookmark {
            get {
                return ResourceManager.GetString("CreateNewBookmark", resourceCulture);
            }
        }
        
        internal static string CreateReport {
            get {
                return ResourceManager.GetString("CreateReport", resourceCulture);
            }
        }
        
        internal static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }
        
        internal static string Encoding {
            get {
                return ResourceManager.GetString("Encoding", resourceCulture);
            }
        }
        
        internal static string EncodingArabic {
            get {
                return ResourceManager.GetString("EncodingArabic", resourceCulture);
            }
        }
        
        internal static string EncodingASCII {
            get {
                return ResourceManager.GetString("EncodingASCII", resourceCulture);
            }
        }
        
        internal static string EncodingBaltic {
            get {
                return ResourceManager.GetString("EncodingBaltic", resourceCulture);
            }
        }
        
        internal static string EncodingCentralEuropean {
            get {
                return ResourceManager.GetString("EncodingCentralEuropean", resourceCulture);
            }
        }
        
        internal static string EncodingChineseSimplified {
            get {
                return ResourceManager.GetString("EncodingChineseSimplified", resourceCulture);
            }
        }
        
        internal static string EncodingCyrillic {
            get {
                return ResourceManager.GetString("EncodingCyrillic", resourceCulture);
            }
        }
        
        internal static string EncodingDefault {
            get {
                return ResourceManager.GetString("EncodingDefault", resourceCulture);
            }
        }
        
        internal static string EncodingEBCDIC {
            get {
                return ResourceManager.GetString("EncodingEBCDIC", resourceCulture);
            }
        }
        
        internal static string EncodingEucJapanese {
            get {
                return ResourceManager.GetString("EncodingEucJapanese", resourceCulture);
            }
        }
        
        internal static string EncodingGreek {
            get {
                return ResourceManager.GetString("EncodingGreek", resourceCulture);
            }
        }
        
        internal static string EncodingHebrew {
            get {
                return ResourceManager.GetString("EncodingHebrew", resourceCulture);
            }
        }
        
        internal static string EncodingJapan {
            get {
                return ResourceManager.GetString("EncodingJapan", resourceCulture);
            }
        }
        
        internal static string EncodingJisX0201 {
            get {
                return ResourceManager.GetString("EncodingJisX0201", resourceCulture);
            }
        }
        
        internal static string EncodingJisX0208 {
            get {
                return ResourceManager.GetString("EncodingJisX0208", resourceCulture);
            }
        }
        
        internal static string EncodingKorean {
            get {
                return ResourceManager.GetString("EncodingKorean", resourceCulture);
            }
        }
        
        internal static string EncodingMacRoman {
            get {
                return ResourceManager.GetString("EncodingMacRoman", resourceCulture);
            }
        }
        
        internal static string EncodingThai {
            get {
                return ResourceManager.GetString("EncodingThai", resourceCulture);
            }
        }
        
        internal static string EncodingTurkish {
            get {
                return ResourceManager.GetString("EncodingTurkish", resourceCulture);
            }
        }
        
        internal static string EncodingUnicode {
            get {
                return ResourceManager.GetString("EncodingUnicode", resourceCulture);
            }
        }
        
        internal static string EncodingUSANSI {
            get {
                return ResourceManager.GetString("EncodingUSANSI", resourceCulture);
            }
        }
        
        internal static string EncodingUTF7 {
            get {
                return ResourceManager.GetString("EncodingUTF7", resourceCulture);
            }
        }
        
        internal static string EncodingUTF8 {
            get {
                return ResourceManager.GetString("EncodingUTF8", resourceCulture);
            }
        }
        
        internal static string EncodingVietnamese {
            get {
                return ResourceManager.GetString("EncodingVietnamese", resourceCulture);
            }
        }
        
        internal static string EnterPassword {
            get {
                return ResourceManager.GetString("EnterPassword", resourceCulture);
            }
        }
        
        internal static string ExtractKeyFrames {
            get {
                return ResourceManager.GetString("ExtractKeyFrames", resourceCulture);
            }
        }
        
        internal static string GoToBookmark {
            get {
                return ResourceManager.GetString("GoToBookmark", resourceCulture);
            }
        }
        
        internal static string GoToItem {
            get {
                return ResourceManager.GetString("GoToItem", resourceCulture);
            }
        }
        
        internal static string GoToParent {
            get {
                return ResourceManager.GetString("GoToParent", resourceCulture);
            }
        }
        
        internal static string HideContacts {
            get {
                return ResourceManager.GetString("HideContacts", resourceCulture);
            }
        }
        
        internal static string HideContactsWithoutHistory {
            get {
                return ResourceManager.GetString("HideContactsWithoutHistory", resourceCulture);
            }
        }
        
        internal static string LicenseExpirationDate0 {
            get {
                return ResourceManager.GetString("LicenseExpirationDate0", resourceCulture);
            }
        }
        
        internal static string OpenCachedFileInDefaultApplication {
            get {
                return ResourceManager.GetString("OpenCachedFileInDefaultApplication", resourceCulture);
            }
        }
        
        internal static string OpenFolderContainingThisProfile {
            get {
                return ResourceManager.GetString("OpenFolderContainingThisProfile", resourceCulture);
            }
        }
        
        internal static string OpenLinkInBrowser {
            get {
                return ResourceManager.GetString("OpenLinkInBrowser", resourceCulture);
            }
        }
        
        internal static string ReExtractKeyFrames {
            get {
                return ResourceManager.GetString("ReExtractKeyFrames", resourceCulture);
            }
        }
        
        internal static string RemoveBookmark {
            get {
                return ResourceManager.GetString("RemoveBookmark", resourceCulture);
            }
        }
        
        internal static string RemoveBookmarks {
            get {
                return ResourceManager.GetString("RemoveBookmarks", resourceCulture);
            }
        }
        
        internal static string RenameBookmark {
            get {
                return ResourceManager.GetString("RenameBookmark", resourceCulture);
            }
        }
        
        internal static string ReportAll {
            get {
                return ResourceManager.GetString("ReportAll", resourceCulture);
            }
        }
        
        internal static string ReportChecked {
            get {
                return ResourceManager.GetString("ReportChecked", resourceCulture);
            }
        }
        
        internal static string ReportSelected {
            get {
                return ResourceManager.GetString("ReportSelected", resourceCulture);
            }
        }
        
        internal static string Search {
            get {
                return ResourceManager.GetString("Search", resourceCulture);
            }
        }
        
        internal static string SearchProfiles {
            get {
                return ResourceManager.GetString("SearchProfiles", resourceCulture);
            }
        }
        
        internal static string SetYahooUserName {
            get {
                return ResourceManager.GetString("SetYahooUserName", resourceCulture);
            }
        }
        
        internal static string ShowContacts {
            get {
                return ResourceManager.GetString("ShowContacts", resourceCulture);
            }
        }
        
        internal static string ShowContactsWithoutHistory {
            get {
                return ResourceManager.GetString("ShowContactsWithoutHistory", resourceCulture);
            }
        }
        
        internal static string ShowOnGoogleEarth {
            get {
                return ResourceManager.GetString("ShowOnGoogleEarth", resourceCulture);
            }
        }
        
        internal static string ShowOnGoogleMaps {
            get {
                return ResourceManager.GetString("ShowOnGoogleMaps", resourceCulture);
            }
        }
        
        internal static string SorryButYouCanNotUseThisVersionOfTheProduct {
            get {
                return ResourceManager.GetString("SorryButYouCanNotUseThisVersionOfTheProduct", resourceCulture);
            }
        }
        
        internal static string SortByLastName {
            get {
                return ResourceManager.GetString("SortByLastName", resourceCulture);
            }
        }
        
        internal static string SortByNick {
            get {
                return ResourceManager.GetString("SortByNick", resourceCulture);
            }
        }
        
        internal static string SortByUin {
            get {
                return ResourceManager.GetString("SortByUin", resourceCulture);
            }
        }
        
        internal static string SortContactsMode {
            get {
                return ResourceManager.GetString("SortContactsMode", resourceCulture);
            }
        }
        
        internal static string SupportExpirationDate0 {
            get {
                return ResourceManager.GetString("SupportExpirationDate0", resourceCulture);
            }
        }
        
        internal static string UnpackBackup {
            get {
                return ResourceManager.GetString("UnpackBackup", resourceCulture);
            }
        }
        
        internal static string ViewLastExtractionLog {
            get {
                return ResourceManager.GetString("ViewLastExtractionLog", resourceCulture);
            }
        }
        
        internal static string YourLicenseHasBeenExpired {
            get {
                return ResourceManager.GetString("YourLicenseHasBeenExpired", resourceCulture);
            }
        }
        
        internal static string YourLicenseWillExpireOn0 {
            get {
                return ResourceManager.GetString("YourLicenseWillExpireOn0", resourceCulture);
            }
        }
    }
}
