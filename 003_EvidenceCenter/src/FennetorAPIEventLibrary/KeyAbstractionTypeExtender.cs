/*
 * Maps each kind of key abstraction to the overview category that groups its items, and returns
 * null for kinds with no category. Several kinds share one category: Person and PhoneContact both
 * give Contacts, and all four geo kinds give GeoData.
 */
using EvidenceCenter.Base;

namespace FennetorAPIEventLibrary
{
	public static class KeyAbstractionTypeExtender
	{
		/// <summary>
		/// The result is nullable, so callers must check HasValue before using it as a category.
		/// For example, Chat and SortedMessages both yield Chats, while a kind not listed in the
		/// switch yields null.
		/// </summary>
		public static OverviewType? GetOverviewTypeByKeyAbstractionType( this KeyAbstractionType kaType )
		{
			switch ( kaType )
			{
				case KeyAbstractionType.Person:
				case KeyAbstractionType.PhoneContact:
					return OverviewType.Contacts;
				case KeyAbstractionType.Chat:
				case KeyAbstractionType.SortedMessages:
					return OverviewType.Chats;
				case KeyAbstractionType.Email:
					return OverviewType.Mails;
				case KeyAbstractionType.HistoryEntry:
				case KeyAbstractionType.HistoryUrl:
					return OverviewType.URLs;
				case KeyAbstractionType.Password:
					return OverviewType.Passwords;
				case KeyAbstractionType.Cookie:
					return OverviewType.Cookies;
				case KeyAbstractionType.BrowserFavorite:
					return OverviewType.Favorites;
				case KeyAbstractionType.TypedURL:
					return OverviewType.TypedURLs;
				case KeyAbstractionType.FormValue:
					return OverviewType.FormValues;
				case KeyAbstractionType.CacheEntry:
					return OverviewType.Cache;
				case KeyAbstractionType.Download:
					return OverviewType.Downloads;
				case KeyAbstractionType.Picture:
					return OverviewType.Pictures;
				// ZipFile items are grouped under EncryptedFiles rather than under a category of
				// their own.
				case KeyAbstractionType.ZipFile:
					return OverviewType.EncryptedFiles;
				case KeyAbstractionType.Video:
					return OverviewType.Videos;
				case KeyAbstractionType.Jumplist:
					return OverviewType.Jumplists;
				// RecentEntry items are grouped under Registries.
				case KeyAbstractionType.RecentEntry:
					return OverviewType.Registries;
				case KeyAbstractionType.UserDocument:
					return OverviewType.Documents;
				case KeyAbstractionType.EvtEvent:
					return OverviewType.EventLogs;
				// DropboxFile is the only kind that maps to CloudFiles.
				case KeyAbstractionType.DropboxFile:
					return OverviewType.CloudFiles;
				case KeyAbstractionType.TopSite:
					return OverviewType.TopSites;
				case KeyAbstractionType.GeoPointCluster:
				case KeyAbstractionType.GeoPoint:
				case KeyAbstractionType.GeoObject:
				case KeyAbstractionType.GeoEvent:
					return OverviewType.GeoData;
				// Plain phone calls and Facebook calls share the Calls category.
				case KeyAbstractionType.PhoneCall:
				case KeyAbstractionType.FacebookCall:
					return OverviewType.Calls;
				case KeyAbstractionType.FTPSession:
					return OverviewType.FileTransfers;
				case KeyAbstractionType.ReconstructedSms:
				case KeyAbstractionType.PhoneSms:
					return OverviewType.Sms;
				case KeyAbstractionType.PhoneCalendarEvent:
					return OverviewType.Calendars;
				// Credit cards found through either a phone webkit source or browser history land
				// in the same CreditCards category.
				case KeyAbstractionType.PhoneWebkitCreditCard:
				case KeyAbstractionType.BrowserHistoryCreditCard:
					return OverviewType.CreditCards;
				case KeyAbstractionType.PhoneNote:
					return OverviewType.Notes;
				case KeyAbstractionType.PhoneWallet:
					return OverviewType.PaymentFavorites;
				case KeyAbstractionType.PhoneVoice:
					return OverviewType.VoiceMails;
				case KeyAbstractionType.FileHashEntry:
					return OverviewType.FileHashEntries;
				// File and LocalFile both map to Files, so their items are shown together.
				case KeyAbstractionType.File:
				case KeyAbstractionType.LocalFile:
					return OverviewType.Files;
				case KeyAbstractionType.PhoneInstalledApplication:
					return OverviewType.InstalledApplications;
				case KeyAbstractionType.PhoneNotification:
					return OverviewType.Notifications;
				case KeyAbstractionType.Prefetch:
					return OverviewType.PrefetchFiles;
				case KeyAbstractionType.RecentWlanNetwork:
					return OverviewType.WirelessConfigurations;
				case KeyAbstractionType.BlockchainTransaction:
					return OverviewType.BlockchainPayments;
				case KeyAbstractionType.PhoneTaxiRide:
					return OverviewType.TaxiRide;
				case KeyAbstractionType.PhoneBitcoinAddress:
					return OverviewType.BitcoinAddresses;
				// Any kind not named above, including a numeric value cast to the enum without a
				// matching member, returns null rather than a default category.
				default:
					return null;
			}
		}
	}
}
