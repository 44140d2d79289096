/*
 * Shared enumerations for the evidence model: importance levels, artifact kinds, mobile app and
 * profile types, read status, known software, event log formats and URL kinds. Every member
 * carries an explicit number, so inserting a member in the middle does not shift the others.
 * Changing a number changes which name any stored or cast integer maps back to.
 */
namespace EvidenceCenter.Base
{
  public enum ImportanceLevel
  {
    /// <summary>
    /// Values rise with importance, so ordering comparisons such as level &gt;= Normal follow the
    /// natural order.
    /// </summary>
    Low = 0,
    Normal = 1,
    High = 2
  }

  public enum Kind
  {
    LastUser = 0,
    RecentActivity = 1,
    Password = 2,
    LoggingSettings = 3,
    Favorites = 4,
    NetworkConfig = 5,
    AccountsInfo = 6,
    IsInstalled = 7,
    Settings = 8,
    Activity = 9
  }

  public enum MobileApplicationType
  {
    SMS = 0,
    WebKit = 1,
    Safari = 2,
    Skype = 3,
    Call = 4,
    Fring = 5,
    Ebuddy = 6,
    AppProperties = 7,
    Mail = 8,
    Contact = 9,
    Calendar = 10,
    TaskItem = 11,
    Viber = 12,
    WhatsApp = 13,
    WeChat = 14,
    Chrome = 15,
    Vkontakte = 16,
    FaceBook = 17,
    YahooIm = 18,
    Line = 19,
    Icq = 20,
    MailRuAgent = 21,
    Kik = 22,
    Kakao = 23,
    Twitter = 24,
    AndroidBrowser = 25,
    Instagram = 26,
    Tumblr = 27,
    LinkedIn = 28,
    Pinterest = 29,
    Snapchat = 30,
    ChatON = 31,
    Textie = 32,
    Touch = 33,
    Xabber = 34,
    TextMe = 35,
    Odnoklassniki = 36,
    YandexMail = 37,
    MailRuMail = 38,
    Telegram = 39,
    ooVoo = 40,
    Dropbox = 41,
    GMail = 42,
    Grindr = 43,
    Hangouts = 44,
    Dolphin = 45,
    Firefox = 46,
    YandexBrowser = 47,
    MaxthonBrowser = 48,
    BaiduBrowser = 49,
    MercuryBrowser = 50,
    CommFort = 51,
    Vipole = 52,
    Opera = 53,
    Downloads = 54,
    Image = 55,
    Video = 56,
    Audio = 57,
    TextPlus = 58,
    SinaWeibo = 59,
    MeowChat = 60,
    Tinder = 61,
    Evernote = 62,
    /// <summary>
    /// Unknown sits far above the consecutive range 0 to 62, so new applications can take 63 onward
    /// without colliding with it.
    /// </summary>
    Unknown = 65534
  }

  public enum ProfileType
  {
    InstantMessenger = 1,
    Browser = 2,
    MailClient = 3,
    NetworkTraffic = 4,
    InstantMessengerQQ2009 = 5,
    /// <summary>
    /// No member uses 6, so casting 6 to ProfileType gives an unnamed value.
    /// </summary>
    Device = 7,
    Image = 8,
    Video = 9,
    Registry = 10,
    EncryptedDocument = 11,
    Document = 12,
    MobileDeviceBackup = 13,
    LinkFile = 14,
    Thumbnail = 15,
    SystemEventLog = 16,
    CloudFile = 17,
    GeolocationArtifact = 18,
    Application = 19,
    P2P = 20,
    JumpList = 21,
    WindowsNotification = 22,
    PrefetchFile = 23,
    WirelessConfiguration = 24,
    InstalledApp = 25,
    /// <summary>
    /// HashSetStub and Custom are set apart at 499 and 500, leaving room below them for more
    /// built-in profile types.
    /// </summary>
    HashSetStub = 499,
    Custom = 500
  }

  public enum ReadStatus
  {
    /// <summary>
    /// Unknown is 0, so a default ReadStatus reads as unknown rather than as read or unread.
    /// </summary>
    Unknown = 0,
    Read = 1,
    Unread = 2
  }

  public enum Software
  {
    ICQ = 0,
    InternetExplorer = 1,
    MsnLiveMessenger = 2,
    Windows = 3,
    FAR = 4,
    WindowsExplorer = 5,
    SearchAssistant = 6,
    TerminalClient = 7,
    Regedit = 8,
    MSPaint = 9,
    WordPad = 10,
    CommonFileDialog = 11,
    WindowsMediaPlayer = 12,
    MicrosoftDvdWizard = 13,
    MicrosoftOffice = 14,
    MicrosoftWord = 15,
    MicrosoftExcel = 16,
    MicrosoftPowerPoint = 17,
    Network = 18,
    WirelessNetwork = 19,
    Yahoo = 20,
    Skype = 21,
    Trillian = 22,
    UserAssist = 23,
    TimeZone = 24,
    ApplicationStartup = 25,
    RegisteredApplication = 26,
    ConnectedUsbDevice = 27,
    AcrobatRecentFile = 28,
    Msn = 29,
    MountedDevice = 30,
    GoogleDrive = 31,
    ShellBag = 32
  }

  public enum SystemEventLogType
  {
    /// <summary>
    /// Evt and Evtx distinguish the two Windows event log file formats.
    /// </summary>
    Evt = 0,
    Evtx = 1
  }

  public enum UrlType
  {
    Internet = 0,
    File = 1,
    Msdn = 2,
    Javascript = 3,
    Outlook = 4,
    HelpCenter = 5,
    About = 6,
    Cache = 7
  }
}
