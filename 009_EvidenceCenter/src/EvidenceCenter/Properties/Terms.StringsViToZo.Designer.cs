namespace EvidenceCenter.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Этот класс создан автоматически средством StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    internal partial class Terms {
        
        /// <summary>
        ///   Looks up a localized string similar to VirusTotalMalwareNameDescription:	{0}.
        /// </summary>
        internal static string VirusTotalMalwareNameDescription {
            get {
                return ResourceManager.GetString("VirusTotalMalwareNameDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Visits count.
        /// </summary>
        internal static string VisitCount {
            get {
                return ResourceManager.GetString("VisitCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VisitCountDescription:	{0}.
        /// </summary>
        internal static string VisitCountDescription {
            get {
                return ResourceManager.GetString("VisitCountDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Visited at {0}.
        /// </summary>
        internal static string VisitedAtX {
            get {
                return ResourceManager.GetString("VisitedAtX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Voice mail.
        /// </summary>
        internal static string VoiceMail {
            get {
                return ResourceManager.GetString("VoiceMail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Voice mails.
        /// </summary>
        internal static string VoiceMailItemList {
            get {
                return ResourceManager.GetString("VoiceMailItemList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Volume.
        /// </summary>
        internal static string Volume {
            get {
                return ResourceManager.GetString("Volume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Volume label {0} Serial number = {1} File System = {2}.
        /// </summary>
        internal static string VolumeLabel0SerialNumber1FileSystem2 {
            get {
                return ResourceManager.GetString("VolumeLabel0SerialNumber1FileSystem2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waiting for authorization using consent screen..
        /// </summary>
        internal static string WaitingForAuthorizationUsingConsentScreen {
            get {
                return ResourceManager.GetString("WaitingForAuthorizationUsingConsentScreen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waiting for confirmation to start the backup..
        /// </summary>
        internal static string WaitingForConfirmationToStartTheBackup {
            get {
                return ResourceManager.GetString("WaitingForConfirmationToStartTheBackup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waiting for consent for debugging....
        /// </summary>
        internal static string WaitingForConsentDebugging {
            get {
                return ResourceManager.GetString("WaitingForConsentDebugging", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waiting for user consent...
        /// </summary>
        internal static string WaitingForTrustThePc {
            get {
                return ResourceManager.GetString("WaitingForTrustThePc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waiting for unlock your device..
        /// </summary>
        internal static string WaitingForUnlockYourDevice {
            get {
                return ResourceManager.GetString("WaitingForUnlockYourDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waiting for VirusTotal was done: {0}.
        /// </summary>
        internal static string WaitingScanResult0 {
            get {
                return ResourceManager.GetString("WaitingScanResult0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waiting for mobile device initialization finished...
        /// </summary>
        internal static string WaitMobileDeviceInitializationFinished {
            get {
                return ResourceManager.GetString("WaitMobileDeviceInitializationFinished", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last login failed date.
        /// </summary>
        internal static string WALastFailedLogonUtc {
            get {
                return ResourceManager.GetString("WALastFailedLogonUtc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last login date.
        /// </summary>
        internal static string WALastLogonTimeUtc {
            get {
                return ResourceManager.GetString("WALastLogonTimeUtc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last password change date.
        /// </summary>
        internal static string WALastTimePasswordUtc {
            get {
                return ResourceManager.GetString("WALastTimePasswordUtc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LanMan password hash.
        /// </summary>
        internal static string WALMHash {
            get {
                return ResourceManager.GetString("WALMHash", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Login count.
        /// </summary>
        internal static string WALogonCount {
            get {
                return ResourceManager.GetString("WALogonCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NTLM password hash.
        /// </summary>
        internal static string WANTHAsh {
            get {
                return ResourceManager.GetString("WANTHAsh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name in registry hive.
        /// </summary>
        internal static string WARid {
            get {
                return ResourceManager.GetString("WARid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warning.
        /// </summary>
        internal static string Warning {
            get {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Username.
        /// </summary>
        internal static string WAUserName {
            get {
                return ResourceManager.GetString("WAUserName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Web Mail sessions extracted from live RAM.
        /// </summary>
        internal static string WebMailLiveRam {
            get {
                return ResourceManager.GetString("WebMailLiveRam", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Website address (URL).
        /// </summary>
        internal static string WebsiteAddressUrl {
            get {
                return ResourceManager.GetString("WebsiteAddressUrl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Welcome to {0}.
        /// </summary>
        internal static string WelcomeTo0 {
            get {
                return ResourceManager.GetString("WelcomeTo0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to What CLOUD {0}() -authorization-type would you like to use?.
        /// </summary>
        internal static string WhatCloudCloudAuthorizationtypeWouldYouLikeToUse {
            get {
                return ResourceManager.GetString("WhatCloudCloudAuthorizationtypeWouldYouLikeToUse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to What CLOUD would you like to download?.
        /// </summary>
        internal static string WhatCloudWouldYouLikeToAcquire {
            get {
                return ResourceManager.GetString("WhatCloudWouldYouLikeToAcquire", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to What does the artifact mean?.
        /// </summary>
        internal static string WhatDoesTheArtifactMean {
            get {
                return ResourceManager.GetString("WhatDoesTheArtifactMean", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to What drive would you like to acquire?.
        /// </summary>
        internal static string WhatDriveWouldYouLikeToAcquire {
            get {
                return ResourceManager.GetString("WhatDriveWouldYouLikeToAcquire", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to What kind of artifact is it?.
        /// </summary>
        internal static string WhatKindOfArtifactIsIt {
            get {
                return ResourceManager.GetString("WhatKindOfArtifactIsIt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to What kind of data types would you like to download?.
        /// </summary>
        internal static string WhatKindOfDataTypesWouldYouLikeToDownload {
            get {
                return ResourceManager.GetString("WhatKindOfDataTypesWouldYouLikeToDownload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to What mobile device would you like to acquire?.
        /// </summary>
        internal static string WhatMobileDeiceWouldYouLikeToAcquire {
            get {
                return ResourceManager.GetString("WhatMobileDeiceWouldYouLikeToAcquire", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to What partition(s) you would like to analyse?.
        /// </summary>
        internal static string WhatPartitionsYouWouldLikeToAnalyse {
            get {
                return ResourceManager.GetString("WhatPartitionsYouWouldLikeToAnalyse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to What software does the artifact belong to?.
        /// </summary>
        internal static string WhatSoftwareDoesTheArtifactBelongTo {
            get {
                return ResourceManager.GetString("WhatSoftwareDoesTheArtifactBelongTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to What sources you would like to acquire?.
        /// </summary>
        internal static string WhatSourcesWouldYouLikeToAcquire {
            get {
                return ResourceManager.GetString("WhatSourcesWouldYouLikeToAcquire", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to What source would you like to analyse?.
        /// </summary>
        internal static string WhatSourcesWouldYouLikeToAnalyze {
            get {
                return ResourceManager.GetString("WhatSourcesWouldYouLikeToAnalyze", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to What would you like to carve?.
        /// </summary>
        internal static string WhatWouldYouLikeToCarve {
            get {
                return ResourceManager.GetString("WhatWouldYouLikeToCarve", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to What would you like to search for?.
        /// </summary>
        internal static string WhatWouldYouLikeToSearchFor {
            get {
                return ResourceManager.GetString("WhatWouldYouLikeToSearchFor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to When was the key modified last time..
        /// </summary>
        internal static string WhenWasTheKeyModifiedLastTime {
            get {
                return ResourceManager.GetString("WhenWasTheKeyModifiedLastTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Whether cookie is secure or not..
        /// </summary>
        internal static string WhetherCookieIsSecureOrNot {
            get {
                return ResourceManager.GetString("WhetherCookieIsSecureOrNot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to White balance.
        /// </summary>
        internal static string WhiteBalanceProperty {
            get {
                return ResourceManager.GetString("WhiteBalanceProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to White Point.
        /// </summary>
        internal static string WhitePointProperty {
            get {
                return ResourceManager.GetString("WhitePointProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Width.
        /// </summary>
        internal static string WidthProperty {
            get {
                return ResourceManager.GetString("WidthProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wi-Fi.
        /// </summary>
        internal static string Wifi {
            get {
                return ResourceManager.GetString("Wifi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wi-Fi connections.
        /// </summary>
        internal static string WifiConnections {
            get {
                return ResourceManager.GetString("WifiConnections", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wi-Fi connection time (UTC).
        /// </summary>
        internal static string WiFiConnectionTimeFilterName {
            get {
                return ResourceManager.GetString("WiFiConnectionTimeFilterName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wifi Name.
        /// </summary>
        internal static string WiFiName {
            get {
                return ResourceManager.GetString("WiFiName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WiFiNameDescription:	{0}.
        /// </summary>
        internal static string WiFiNameDescription {
            get {
                return ResourceManager.GetString("WiFiNameDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wi-Fi name.
        /// </summary>
        internal static string WiFiNameFilterName {
            get {
                return ResourceManager.GetString("WiFiNameFilterName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WiFiSecurityTypeDescription:	{0}.
        /// </summary>
        internal static string WiFiSecurityTypeDescription {
            get {
                return ResourceManager.GetString("WiFiSecurityTypeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Windows.
        /// </summary>
        internal static string Windows {
            get {
                return ResourceManager.GetString("Windows", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Windows notifications.
        /// </summary>
        internal static string WindowsNotifications {
            get {
                return ResourceManager.GetString("WindowsNotifications", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wireless configuration.
        /// </summary>
        internal static string WirelessConfiguration {
            get {
                return ResourceManager.GetString("WirelessConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wireless configurations.
        /// </summary>
        internal static string WirelessConfigurations {
            get {
                return ResourceManager.GetString("WirelessConfigurations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WirelessNameDescription:	{0}.
        /// </summary>
        internal static string WirelessNameDescription {
            get {
                return ResourceManager.GetString("WirelessNameDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Network name (SSID).
        /// </summary>
        internal static string WirelessNameFilterName {
            get {
                return ResourceManager.GetString("WirelessNameFilterName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wizard exit.
        /// </summary>
        internal static string WizardExit {
            get {
                return ResourceManager.GetString("WizardExit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Word count.
        /// </summary>
        internal static string WordCount {
            get {
                return ResourceManager.GetString("WordCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Word Count.
        /// </summary>
        internal static string WordCountProperty {
            get {
                return ResourceManager.GetString("WordCountProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Word or phrase.
        /// </summary>
        internal static string WordOrPhrase {
            get {
                return ResourceManager.GetString("WordOrPhrase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Words from file.
        /// </summary>
        internal static string WordsFromFile {
            get {
                return ResourceManager.GetString("WordsFromFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Working directory.
        /// </summary>
        internal static string WorkingDirectory {
            get {
                return ResourceManager.GetString("WorkingDirectory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Would you like to add another data source?.
        /// </summary>
        internal static string WouldYouLikeToAddAnotherDataSource {
            get {
                return ResourceManager.GetString("WouldYouLikeToAddAnotherDataSource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} calls found on the device.
        /// </summary>
        internal static string XCallsFound {
            get {
                return ResourceManager.GetString("XCallsFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} comments found on the device.
        /// </summary>
        internal static string XCommentsFound {
            get {
                return ResourceManager.GetString("XCommentsFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} contacts found on the device.
        /// </summary>
        internal static string XContactsFound {
            get {
                return ResourceManager.GetString("XContactsFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} credit cards found on the device.
        /// </summary>
        internal static string XCreditCardsFound {
            get {
                return ResourceManager.GetString("XCreditCardsFound", resourceCulture);
            }
        }
        
        internal static string XGmapsHtmlFooter {
            get {
                return ResourceManager.GetString("XGmapsHtmlFooter", resourceCulture);
            }
        }
        
        internal static string XGmapsHtmlHeader {
            get {
                return ResourceManager.GetString("XGmapsHtmlHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} images found on the device.
        /// </summary>
        internal static string XImagesFound {
            get {
                return ResourceManager.GetString("XImagesFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} installed applications found on the device.
        /// </summary>
        internal static string XInstalledApplicationsFound {
            get {
                return ResourceManager.GetString("XInstalledApplicationsFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} IP connections found on the device.
        /// </summary>
        internal static string XIpConnectionsFound {
            get {
                return ResourceManager.GetString("XIpConnectionsFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} is installed.
        /// </summary>
        internal static string XIsInstalled {
            get {
                return ResourceManager.GetString("XIsInstalled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} items found on the device.
        /// </summary>
        internal static string XItemsFound {
            get {
                return ResourceManager.GetString("XItemsFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} key frames extracted..
        /// </summary>
        internal static string XKeyFramesExtracted {
            get {
                return ResourceManager.GetString("XKeyFramesExtracted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} messages found on the device.
        /// </summary>
        internal static string XMessagesFound {
            get {
                return ResourceManager.GetString("XMessagesFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} notes found on the device.
        /// </summary>
        internal static string XNoteEntriesFound {
            get {
                return ResourceManager.GetString("XNoteEntriesFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} payment favorites found on the device.
        /// </summary>
        internal static string XPaymentFavoritesFound {
            get {
                return ResourceManager.GetString("XPaymentFavoritesFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resolution.
        /// </summary>
        internal static string XResolutionProperty {
            get {
                return ResourceManager.GetString("XResolutionProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} smses found on the device.
        /// </summary>
        internal static string XSmsesFound {
            get {
                return ResourceManager.GetString("XSmsesFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} voice mails found on the device.
        /// </summary>
        internal static string XVoiceMailsFound {
            get {
                return ResourceManager.GetString("XVoiceMailsFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} WiFi connections found on the device.
        /// </summary>
        internal static string XWifiConnectionsFound {
            get {
                return ResourceManager.GetString("XWifiConnectionsFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yahoo.
        /// </summary>
        internal static string Yahoo {
            get {
                return ResourceManager.GetString("Yahoo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yandex.
        /// </summary>
        internal static string Yandex {
            get {
                return ResourceManager.GetString("Yandex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to YCbCr coefficients.
        /// </summary>
        internal static string YCbCrCoefficientsProperty {
            get {
                return ResourceManager.GetString("YCbCrCoefficientsProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to YCbCr positioning.
        /// </summary>
        internal static string YCbCrPositioningProperty {
            get {
                return ResourceManager.GetString("YCbCrPositioningProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to YCbCr sub sampling.
        /// </summary>
        internal static string YCbCrSubSamplingProperty {
            get {
                return ResourceManager.GetString("YCbCrSubSamplingProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yebol.
        /// </summary>
        internal static string Yebol {
            get {
                return ResourceManager.GetString("Yebol", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yenc.
        /// </summary>
        internal static string Yenc {
            get {
                return ResourceManager.GetString("Yenc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yes.
        /// </summary>
        internal static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You are not authorized to execute {0}..
        /// </summary>
        internal static string YouAreNotAuthorizedToExecute0 {
            get {
                return ResourceManager.GetString("YouAreNotAuthorizedToExecute0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You are running trial version from release date. {0} of {1} days left..
        /// </summary>
        internal static string YouAreRunningTrial0Of1DaysLeft {
            get {
                return ResourceManager.GetString("YouAreRunningTrial0Of1DaysLeft", resourceCulture);
            }
        }
        
        internal static string YouAreUsingRegisteredVersionOfTheProduct {
            get {
                return ResourceManager.GetString("YouAreUsingRegisteredVersionOfTheProduct", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You are using the most recent version..
        /// </summary>
        internal static string YouAreUsingTheMostRecentVersion {
            get {
                return ResourceManager.GetString("YouAreUsingTheMostRecentVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You are using unregistered version of the product..
        /// </summary>
        internal static string YouAreUsingUnregisteredVersionOfTheProduct {
            get {
                return ResourceManager.GetString("YouAreUsingUnregisteredVersionOfTheProduct", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You are using unregistered version of the product. Please press the &quot;Trial&quot; button below to start your trial period and install the License Key.
        ///
        ///Trial details:
        ///
        ///1. In case there is no valid Trial License Key found on the USB key, please follow the steps listed below:
        ///
        /// a) Once the trial period button is pressed you will be directed to a webpage where you need to supply company business contact details, such as, company name, company email (e.g.: @.com), full name of the person submitting the request for trial version, country and phone number [rest of string was truncated]&quot;;.
        /// </summary>
        internal static string YouAreUsingUnregisteredVersionOfTheProductPressTrialButton {
            get {
                return ResourceManager.GetString("YouAreUsingUnregisteredVersionOfTheProductPressTrialButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Youdao.
        /// </summary>
        internal static string Youdao {
            get {
                return ResourceManager.GetString("Youdao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You have unsaved changes. Is proceed?.
        /// </summary>
        internal static string YouHaveUnsavedChangesIsProceed {
            get {
                return ResourceManager.GetString("YouHaveUnsavedChangesIsProceed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your features file is incorrect. Please contact Technical Support for assistance.
        /// </summary>
        internal static string YourFeaturesFileIsIncorrectPleaseContactSupportService {
            get {
                return ResourceManager.GetString("YourFeaturesFileIsIncorrectPleaseContactSupportService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your hardware ID is empty. Please contact Technical Support for assistance.
        /// </summary>
        internal static string YourHardwareIDIsEmptyPleaseContactSupportService {
            get {
                return ResourceManager.GetString("YourHardwareIDIsEmptyPleaseContactSupportService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your license contains no USB key ID..
        /// </summary>
        internal static string YourLicenseContainsNoUsbKeyId {
            get {
                return ResourceManager.GetString("YourLicenseContainsNoUsbKeyId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your license is valid for another dongle. Please, visit the support download page and find the TOOLS and UTILITIES section and install the USBKuard or plug your dongle to another PC..
        /// </summary>
        internal static string YourLicenseIsValidForAnotherDongle {
            get {
                return ResourceManager.GetString("YourLicenseIsValidForAnotherDongle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your license is valid for dongle {0}. Please, [plug proper dongle to your computer].
        /// </summary>
        internal static string YourLicenseIsValidForAnotherDonglePlugProperDongleWithIdX {
            get {
                return ResourceManager.GetString("YourLicenseIsValidForAnotherDonglePlugProperDongleWithIdX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Y Resolution.
        /// </summary>
        internal static string YResolutionProperty {
            get {
                return ResourceManager.GetString("YResolutionProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zoom.
        /// </summary>
        internal static string Zoom {
            get {
                return ResourceManager.GetString("Zoom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zoom:	{0}.
        /// </summary>
        internal static string ZoomDescription {
            get {
                return ResourceManager.GetString("ZoomDescription", resourceCulture);
            }
        }
    }
}
