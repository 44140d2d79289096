namespace EvidenceCenter.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class RegistryArtifactKinds {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal RegistryArtifactKinds() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("EvidenceCenter.Properties.RegistryArtifactKinds", typeof(RegistryArtifactKinds).Assembly);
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
        
        internal static string AccountsInfo {
            get {
                return ResourceManager.GetString("AccountsInfo", resourceCulture);
            }
        }
        
        internal static string AcrobatRecentFiles {
            get {
                return ResourceManager.GetString("AcrobatRecentFiles", resourceCulture);
            }
        }
        
        internal static string ComputerName {
            get {
                return ResourceManager.GetString("ComputerName", resourceCulture);
            }
        }
        
        internal static string CSDVersion {
            get {
                return ResourceManager.GetString("CSDVersion", resourceCulture);
            }
        }
        
        internal static string DaysToKeepHistory {
            get {
                return ResourceManager.GetString("DaysToKeepHistory", resourceCulture);
            }
        }
        
        internal static string DeviceAutoplay {
            get {
                return ResourceManager.GetString("DeviceAutoplay", resourceCulture);
            }
        }
        
        internal static string DocumentRecovery {
            get {
                return ResourceManager.GetString("DocumentRecovery", resourceCulture);
            }
        }
        
        internal static string EventLogLocation {
            get {
                return ResourceManager.GetString("EventLogLocation", resourceCulture);
            }
        }
        
        internal static string Favorities {
            get {
                return ResourceManager.GetString("Favorities", resourceCulture);
            }
        }
        
        internal static string FileSearches {
            get {
                return ResourceManager.GetString("FileSearches", resourceCulture);
            }
        }
        
        internal static string GoogleDriveInstallTimeUtc {
            get {
                return ResourceManager.GetString("GoogleDriveInstallTimeUtc", resourceCulture);
            }
        }
        
        internal static string InternetSearches {
            get {
                return ResourceManager.GetString("InternetSearches", resourceCulture);
            }
        }
        
        internal static string IsInstalled {
            get {
                return ResourceManager.GetString("IsInstalled", resourceCulture);
            }
        }
        
        internal static string LastApplicationsAndPaths {
            get {
                return ResourceManager.GetString("LastApplicationsAndPaths", resourceCulture);
            }
        }
        
        internal static string LastApplicationsAndPathsOldStyle {
            get {
                return ResourceManager.GetString("LastApplicationsAndPathsOldStyle", resourceCulture);
            }
        }
        
        internal static string LastHmeSharedFolders {
            get {
                return ResourceManager.GetString("LastHmeSharedFolders", resourceCulture);
            }
        }
        
        internal static string LastKey {
            get {
                return ResourceManager.GetString("LastKey", resourceCulture);
            }
        }
        
        internal static string LastSelectedFiles {
            get {
                return ResourceManager.GetString("LastSelectedFiles", resourceCulture);
            }
        }
        
        internal static string LastUser {
            get {
                return ResourceManager.GetString("LastUser", resourceCulture);
            }
        }
        
        internal static string LoggingSettings {
            get {
                return ResourceManager.GetString("LoggingSettings", resourceCulture);
            }
        }
        
        internal static string MapNetworkDriveMRU {
            get {
                return ResourceManager.GetString("MapNetworkDriveMRU", resourceCulture);
            }
        }
        
        internal static string MicrosoftExcel2003 {
            get {
                return ResourceManager.GetString("MicrosoftExcel2003", resourceCulture);
            }
        }
        
        internal static string MicrosoftPowerPoint2003 {
            get {
                return ResourceManager.GetString("MicrosoftPowerPoint2003", resourceCulture);
            }
        }
        
        internal static string MicrosoftResentSaveOrOpen {
            get {
                return ResourceManager.GetString("MicrosoftResentSaveOrOpen", resourceCulture);
            }
        }
        
        internal static string MicrosoftWord2003 {
            get {
                return ResourceManager.GetString("MicrosoftWord2003", resourceCulture);
            }
        }
        
        internal static string MruList {
            get {
                return ResourceManager.GetString("MruList", resourceCulture);
            }
        }
        
        internal static string NetworkConfig {
            get {
                return ResourceManager.GetString("NetworkConfig", resourceCulture);
            }
        }
        
        internal static string OSVersion {
            get {
                return ResourceManager.GetString("OSVersion", resourceCulture);
            }
        }
        
        internal static string Password {
            get {
                return ResourceManager.GetString("Password", resourceCulture);
            }
        }
        
        internal static string PicturesMusicAndVideos {
            get {
                return ResourceManager.GetString("PicturesMusicAndVideos", resourceCulture);
            }
        }
        
        internal static string Policies {
            get {
                return ResourceManager.GetString("Policies", resourceCulture);
            }
        }
        
        internal static string PrefetcherEnabled {
            get {
                return ResourceManager.GetString("PrefetcherEnabled", resourceCulture);
            }
        }
        
        internal static string PrintersComputersAndPeople {
            get {
                return ResourceManager.GetString("PrintersComputersAndPeople", resourceCulture);
            }
        }
        
        internal static string RecentActivity {
            get {
                return ResourceManager.GetString("RecentActivity", resourceCulture);
            }
        }
        
        internal static string RecentDocs {
            get {
                return ResourceManager.GetString("RecentDocs", resourceCulture);
            }
        }
        
        internal static string RecentFiles {
            get {
                return ResourceManager.GetString("RecentFiles", resourceCulture);
            }
        }
        
        internal static string RecentlyViewedFiles {
            get {
                return ResourceManager.GetString("RecentlyViewedFiles", resourceCulture);
            }
        }
        
        internal static string RecentSearches {
            get {
                return ResourceManager.GetString("RecentSearches", resourceCulture);
            }
        }
        
        internal static string RegApplications {
            get {
                return ResourceManager.GetString("RegApplications", resourceCulture);
            }
        }
        
        internal static string RegisteredOwner {
            get {
                return ResourceManager.GetString("RegisteredOwner", resourceCulture);
            }
        }
        
        internal static string RegMountedDevices {
            get {
                return ResourceManager.GetString("RegMountedDevices", resourceCulture);
            }
        }
        
        internal static string RegNetworkCards {
            get {
                return ResourceManager.GetString("RegNetworkCards", resourceCulture);
            }
        }
        
        internal static string RegPrograms {
            get {
                return ResourceManager.GetString("RegPrograms", resourceCulture);
            }
        }
        
        internal static string RegShutDownTime {
            get {
                return ResourceManager.GetString("RegShutDownTime", resourceCulture);
            }
        }
        
        internal static string RegTimeZone {
            get {
                return ResourceManager.GetString("RegTimeZone", resourceCulture);
            }
        }
        
        internal static string RegUsbDevices {
            get {
                return ResourceManager.GetString("RegUsbDevices", resourceCulture);
            }
        }
        
        internal static string RemoteDesktopConnections {
            get {
                return ResourceManager.GetString("RemoteDesktopConnections", resourceCulture);
            }
        }
        
        internal static string RunMRU {
            get {
                return ResourceManager.GetString("RunMRU", resourceCulture);
            }
        }
        
        internal static string SavedViewHistory {
            get {
                return ResourceManager.GetString("SavedViewHistory", resourceCulture);
            }
        }
        
        internal static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }
        
        internal static string SystemCurrentControlSet {
            get {
                return ResourceManager.GetString("SystemCurrentControlSet", resourceCulture);
            }
        }
        
        internal static string TcpIpConfiguration {
            get {
                return ResourceManager.GetString("TcpIpConfiguration", resourceCulture);
            }
        }
        
        internal static string TypedPaths {
            get {
                return ResourceManager.GetString("TypedPaths", resourceCulture);
            }
        }
        
        internal static string TypedURLs {
            get {
                return ResourceManager.GetString("TypedURLs", resourceCulture);
            }
        }
        
        internal static string UserAssist {
            get {
                return ResourceManager.GetString("UserAssist", resourceCulture);
            }
        }
        
        internal static string UserNameAndSid {
            get {
                return ResourceManager.GetString("UserNameAndSid", resourceCulture);
            }
        }
        
        internal static string WindowsAccounts {
            get {
                return ResourceManager.GetString("WindowsAccounts", resourceCulture);
            }
        }
        
        internal static string WindowsInstallDateUtc {
            get {
                return ResourceManager.GetString("WindowsInstallDateUtc", resourceCulture);
            }
        }
        
        internal static string WindowsProductId {
            get {
                return ResourceManager.GetString("WindowsProductId", resourceCulture);
            }
        }
        
        internal static string WindowsProductName {
            get {
                return ResourceManager.GetString("WindowsProductName", resourceCulture);
            }
        }
        
        internal static string WirelessNetworkProfiles {
            get {
                return ResourceManager.GetString("WirelessNetworkProfiles", resourceCulture);
            }
        }
    }
}
