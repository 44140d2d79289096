namespace EvidenceCenter.Properties {
    using System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SoftwareNames {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SoftwareNames() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("EvidenceCenter.Properties.SoftwareNames", typeof(SoftwareNames).Assembly);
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
        
        internal static string AcrobatRecentFile {
            get {
                return ResourceManager.GetString("AcrobatRecentFile", resourceCulture);
            }
        }
        
        internal static string ApplicationStartup {
            get {
                return ResourceManager.GetString("ApplicationStartup", resourceCulture);
            }
        }
        
        internal static string Chrome {
            get {
                return ResourceManager.GetString("Chrome", resourceCulture);
            }
        }
        
        internal static string CommonFileDialog {
            get {
                return ResourceManager.GetString("CommonFileDialog", resourceCulture);
            }
        }
        
        internal static string ConnectedUsbDevice {
            get {
                return ResourceManager.GetString("ConnectedUsbDevice", resourceCulture);
            }
        }
        
        internal static string FAR {
            get {
                return ResourceManager.GetString("FAR", resourceCulture);
            }
        }
        
        internal static string Firefox {
            get {
                return ResourceManager.GetString("Firefox", resourceCulture);
            }
        }
        
        internal static string Firefox3 {
            get {
                return ResourceManager.GetString("Firefox3", resourceCulture);
            }
        }
        
        internal static string InternetExplorer {
            get {
                return ResourceManager.GetString("InternetExplorer", resourceCulture);
            }
        }
        
        internal static string MicrosoftDvdWizard {
            get {
                return ResourceManager.GetString("MicrosoftDvdWizard", resourceCulture);
            }
        }
        
        internal static string MicrosoftExcel {
            get {
                return ResourceManager.GetString("MicrosoftExcel", resourceCulture);
            }
        }
        
        internal static string MicrosoftOffice {
            get {
                return ResourceManager.GetString("MicrosoftOffice", resourceCulture);
            }
        }
        
        internal static string MicrosoftPowerPoint {
            get {
                return ResourceManager.GetString("MicrosoftPowerPoint", resourceCulture);
            }
        }
        
        internal static string MicrosoftWord {
            get {
                return ResourceManager.GetString("MicrosoftWord", resourceCulture);
            }
        }
        
        internal static string MountedDevice {
            get {
                return ResourceManager.GetString("MountedDevice", resourceCulture);
            }
        }
        
        internal static string Msn {
            get {
                return ResourceManager.GetString("Msn", resourceCulture);
            }
        }
        
        internal static string MsnLiveMessenger {
            get {
                return ResourceManager.GetString("MsnLiveMessenger", resourceCulture);
            }
        }
        
        internal static string MSPaint {
            get {
                return ResourceManager.GetString("MSPaint", resourceCulture);
            }
        }
        
        internal static string Network {
            get {
                return ResourceManager.GetString("Network", resourceCulture);
            }
        }
        
        internal static string Opera {
            get {
                return ResourceManager.GetString("Opera", resourceCulture);
            }
        }
        
        internal static string Outlook {
            get {
                return ResourceManager.GetString("Outlook", resourceCulture);
            }
        }
        
        internal static string OutlookExpress {
            get {
                return ResourceManager.GetString("OutlookExpress", resourceCulture);
            }
        }
        
        internal static string Regedit {
            get {
                return ResourceManager.GetString("Regedit", resourceCulture);
            }
        }
        
        internal static string RegisteredApplication {
            get {
                return ResourceManager.GetString("RegisteredApplication", resourceCulture);
            }
        }
        
        internal static string Safari {
            get {
                return ResourceManager.GetString("Safari", resourceCulture);
            }
        }
        
        internal static string SearchAssistant {
            get {
                return ResourceManager.GetString("SearchAssistant", resourceCulture);
            }
        }
        
        internal static string ShutDownTime {
            get {
                return ResourceManager.GetString("ShutDownTime", resourceCulture);
            }
        }
        
        internal static string Skype {
            get {
                return ResourceManager.GetString("Skype", resourceCulture);
            }
        }
        
        internal static string TerminalClient {
            get {
                return ResourceManager.GetString("TerminalClient", resourceCulture);
            }
        }
        
        internal static string TheBat {
            get {
                return ResourceManager.GetString("TheBat", resourceCulture);
            }
        }
        
        internal static string Thunderbird {
            get {
                return ResourceManager.GetString("Thunderbird", resourceCulture);
            }
        }
        
        internal static string TimeZone {
            get {
                return ResourceManager.GetString("TimeZone", resourceCulture);
            }
        }
        
        internal static string UserAssist {
            get {
                return ResourceManager.GetString("UserAssist", resourceCulture);
            }
        }
        
        internal static string Windows {
            get {
                return ResourceManager.GetString("Windows", resourceCulture);
            }
        }
        
        internal static string WindowsExplorer {
            get {
                return ResourceManager.GetString("WindowsExplorer", resourceCulture);
            }
        }
        
        internal static string WindowsLiveMail {
            get {
                return ResourceManager.GetString("WindowsLiveMail", resourceCulture);
            }
        }
        
        internal static string WindowsMediaPlayer {
            get {
                return ResourceManager.GetString("WindowsMediaPlayer", resourceCulture);
            }
        }
        
        internal static string WirelessNetwork {
            get {
                return ResourceManager.GetString("WirelessNetwork", resourceCulture);
            }
        }
        
        internal static string WordPad {
            get {
                return ResourceManager.GetString("WordPad", resourceCulture);
            }
        }
        
        internal static string Yahoo {
            get {
                return ResourceManager.GetString("Yahoo", resourceCulture);
            }
        }
    }
}
