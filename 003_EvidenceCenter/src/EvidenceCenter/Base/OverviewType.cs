/*
 * Overview categories grouped by thousands: messenger items below 1000, browsers from 1001, PC
 * data from 2001, registry at 3001, mail at 4001, files from 5001, system traces from 6001 and
 * taxi rides at 7001.
 */
namespace EvidenceCenter.Base 
{
  public enum OverviewType
  {
    Chats = 1,
    FileTransfers = 2,
    Calls = 3,
    Contacts = 4,
    VoiceMails = 5,

    //Browsers
    Browsers = 1001,
    URLs = 1002,
    Cookies = 1003,
    Cache = 1004,
    Passwords = 1005,
    Favorites = 1006,
    FormValues = 1007,
    Downloads = 1008,
    TopSites = 1009,
    TypedURLs = 1010,
    BrowserSessions = 1011,
    
    //PC
    InstalledApplications = 2001,
    Sms = 2002,
    GeoData = 2003,
    /// <summary>
    /// PC values jump from 2003 to 2051 and skip 2055, so numbers inside a group are not
    /// contiguous.
    /// </summary>
    CreditCards = 2051,
    PaymentFavorites = 2052,
    Calendars = 2053,
    Notes = 2054,
    IpConnections = 2056,
    WifiConnections = 2057,
    BitcoinAddresses=2058,
    BlockchainPayments=2059,

    //Registory
    Registries = 3001,
    
    //Mail
    Mails = 4001,

    //Files
    Pictures = 5001,
    Videos = 5002,
    Documents = 5003,
    EncryptedFiles = 5004,
    CloudFiles = 5005,
    Files = 5006,
    P2P = 5007,
    

    Jumplists = 6001,
    EventLogs = 6002,
    FileHashEntries = 6003,
    Notifications = 6004,
    PrefetchFiles = 6005,
    WirelessConfigurations = 6006,
    MalwareProcesses = 6007,

    TaxiRide = 7001
  }
}
