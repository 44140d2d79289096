/// <summary>
/// Kind of a key abstraction (an object with an Id stored in the case data). The numbers are
/// written into artifact paths, parsed objects and count tables, so they must not change.
/// COOKIE and TypedUrl are other spellings of Cookie and TypedURL.
/// </summary>
public enum KeyAbstractionType
{
	// general
	NotTyped = 0,
	Profile = 1,
	Device = 2,
	DeviceBackup = 3,
	Disk = 4,
	File = 5,
	LocalFile = 6,
	ZipFile = 7,
	Browsable = 8,

	// contacts and messages
	Person = 9,
	PhoneContact = 10,
	Realtionship = 11,
	Chat = 12,
	SortedMessages = 13,
	Email = 14,
	Mail = 15,
	MailFolder = 16,
	MailAttachment = 17,
	SMS = 18,
	PhoneSms = 19,
	ReconstructedSms = 20,
	CallEntry = 21,
	PhoneCall = 22,
	FacebookCall = 23,
	VoiceMailEntry = 24,
	PhoneVoice = 25,
	FTPSession = 26,

	// browsers
	HistoryEntry = 27,
	HistoryUrl = 28,
	Url = 29,
	Cookie = 30,
	COOKIE = Cookie,
	TypedURL = 31,
	TypedUrl = TypedURL,
	CacheEntry = 32,
	CacheItem = 33,
	Password = 34,
	BrowserFavorite = 35,
	FavoriteWebSite = 36,
	FormValue = 37,
	Download = 38,
	DownloadedFile = 39,
	TopSite = 40,
	BrowserHistoryCreditCard = 41,

	// files and system
	Picture = 42,
	Video = 43,
	UserDocument = 44,
	Jumplist = 45,
	RecentEntry = 46,
	EvtEvent = 47,
	DropboxFile = 48,
	FileHashEntry = 49,
	Prefetch = 50,
	RecentWlanNetwork = 51,

	// geolocation
	GeoPointCluster = 52,
	GeoPoint = 53,
	GeoObject = 54,
	GeoEvent = 55,

	// phone data
	CalendarEvent = 56,
	PhoneCalendarEvent = 57,
	NoteEntry = 58,
	PhoneNote = 59,
	Notification = 60,
	PhoneNotification = 61,
	InstalledApplication = 62,
	PhoneInstalledApplication = 63,
	Payment = 64,
	PAYMENT_CARD = 65,
	PhoneWallet = 66,
	PhoneWebkitCreditCard = 67,
	PhoneTaxiRide = 68,
	PhoneBitcoinAddress = 69,
	BlockchainTransaction = 70
}
