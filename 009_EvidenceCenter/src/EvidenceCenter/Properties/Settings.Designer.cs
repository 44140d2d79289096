namespace EvidenceCenter.Properties {
    
    
    /// <summary>
    ///   User settings of the application, kept in the user's settings file.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        ///   Name of the UI language ("English", "German"...), written by LocalizationHelper.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("English")]
        public string Language {
            get {
                return ((string)(this["Language"]));
            }
            set {
                this["Language"] = value;
            }
        }
        
        /// <summary>
        ///   Whether worker processes are started with the worker processor affinity mask.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool OptimizeWorkerAffinity {
            get {
                return ((bool)(this["OptimizeWorkerAffinity"]));
            }
            set {
                this["OptimizeWorkerAffinity"] = value;
            }
        }
    }
}
