namespace EvidenceCenter.Properties {
    internal partial class Terms {
        
        /// <summary>
        ///   Looks up a localized string similar to Task is canceled.
        /// </summary>
        internal static string TaskIsCanceled {
            get {
                return ResourceManager.GetString("TaskIsCanceled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task failed to complete.
        /// </summary>
        internal static string TaskIsFailedToComplete {
            get {
                return ResourceManager.GetString("TaskIsFailedToComplete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task finished successfully.
        /// </summary>
        internal static string TaskIsFinishedSuccessfully {
            get {
                return ResourceManager.GetString("TaskIsFinishedSuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task finished with errors.
        /// </summary>
        internal static string TaskIsFinishedWithErrors {
            get {
                return ResourceManager.GetString("TaskIsFinishedWithErrors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TB.
        /// </summary>
        internal static string Terabytes {
            get {
                return ResourceManager.GetString("Terabytes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text.
        /// </summary>
        internal static string Text {
            get {
                return ResourceManager.GetString("Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The following error occurred:.
        /// </summary>
        internal static string TheFollowingErrorOccured {
            get {
                return ResourceManager.GetString("TheFollowingErrorOccured", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tap "Trust" on the device when it asks whether to trust this computer.
        /// </summary>
        internal static string TrustThisComputer {
            get {
                return ResourceManager.GetString("TrustThisComputer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Two-factor authentication.
        /// </summary>
        internal static string TwoFactorAuthentication {
            get {
                return ResourceManager.GetString("TwoFactorAuthentication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unlock the mobile device so that it can be backed up.
        /// </summary>
        internal static string UnlockMobileDeviceForBackup {
            get {
                return ResourceManager.GetString("UnlockMobileDeviceForBackup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unlock your device.
        /// </summary>
        internal static string UnlockYouDevice {
            get {
                return ResourceManager.GetString("UnlockYouDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Untrusted.
        /// </summary>
        internal static string Untrusted {
            get {
                return ResourceManager.GetString("Untrusted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User is not an administrator.
        /// </summary>
        internal static string UserIsNotAdministrator {
            get {
                return ResourceManager.GetString("UserIsNotAdministrator", resourceCulture);
            }
        }
    }
}
