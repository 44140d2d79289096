/*
 * Extension methods that classify Fields values by comparing against fixed lists: IsDateField
 * recognizes timestamp, date and time fields, and IsSystemField recognizes identifier, path,
 * table-name and type-id fields. Any value not listed returns false from both methods.
 */
using Fennetor.Api.Analyzers;

namespace Fennetor.Api
{
	public static class FieldsExtender
	{
		/// <summary>
		/// Uses plain equality against each listed value, so a newly added date-valued field
		/// returns false until it is added here. The list holds both UTC and local variants of the
		/// same times, for example CacheAccessedDateUtc and CacheAccessedDateLocal, as well as
		/// fields whose names end in Timestamp, Time or Date. For that reason, a check on the
		/// name's suffix would not match the same set of fields. Passing Fields.MailDate returns
		/// true, while passing Fields.Id returns false.
		/// </summary>
		public static bool IsDateField(this Fields fieldType)        
		{
			return fieldType == Fields.ConversationUtcTime ||
			       fieldType == Fields.ConversationLocalTime ||
			       fieldType == Fields.MailDate ||
			       fieldType == Fields.MailSenderDate ||
			       fieldType == Fields.UrlFirstVisitTime ||
			       fieldType == Fields.UrlLastVisitTime ||
			       fieldType == Fields.UrlFirstVisitTimeLocal ||
			       fieldType == Fields.UrlLastVisitTimeLocal ||
			       fieldType == Fields.UrlSyncTime ||
			       fieldType == Fields.UrlExpireTime ||
			       fieldType == Fields.CacheAccessedDateUtc ||
			       fieldType == Fields.CacheCreationDateUtc ||
			       fieldType == Fields.CacheModifiedDateUtc ||
			       fieldType == Fields.CacheExpiredDateUtc ||
			       fieldType == Fields.CacheSyncDateUtc ||
			       fieldType == Fields.CacheAccessedDateLocal ||
			       fieldType == Fields.CacheCreationDateLocal ||
			       fieldType == Fields.CacheModifiedDateLocal ||
			       fieldType == Fields.CacheExpiredDateLocal ||
			       fieldType == Fields.CacheSyncDateLocal ||
			       fieldType == Fields.PaymentCardCreatedDateUtc ||
			       fieldType == Fields.PaymentCardExpirationDateUtc ||
			       fieldType == Fields.ContactLastUsedTimestamp ||
			       fieldType == Fields.ContactProfileTimestamp ||
			       fieldType == Fields.ContactLastOnlineTimestamp ||
			       fieldType == Fields.ContactMoodTimestamp ||
			       fieldType == Fields.ContactAuthRequestTimestamp ||
			       fieldType == Fields.ContactAuthRequestReceivedTimestamp ||
			       fieldType == Fields.ContactAuthRequestSentTimestamp ||
			       fieldType == Fields.ContactAvatarTimestamp ||
			       fieldType == Fields.ContactRegistrationTime ||
			       fieldType == Fields.VoiceMailTimeUtc ||
			       fieldType == Fields.AppInstallationTime ||
			       fieldType == Fields.FileModificationTime ||
			       fieldType == Fields.FileCreationTime ||
			       fieldType == Fields.FileAccessTime ||
			       fieldType == Fields.CalendarEventStartTime ||
			       fieldType == Fields.CalendarEventEndTime ||
			       fieldType == Fields.CookieExpireDate ||
			       fieldType == Fields.CookieCreationDate ||
			       fieldType == Fields.CookieModifiedDate ||
			       fieldType == Fields.NoteCreationDate ||
			       fieldType == Fields.NoteModificationDate ||
			       fieldType == Fields.NotificationDate ||
			       fieldType == Fields.NotificationExpireDate ||
			       fieldType == Fields.DownloadStartTimeUtc ||
			       fieldType == Fields.DownloadFinishTimeUtc ||
			       fieldType == Fields.FavoriteCreateTime ||
			       fieldType == Fields.FavoriteLastAccessedTime ||
			       fieldType == Fields.FormFieldCreationTimeUtc ||
			       fieldType == Fields.FormFieldLastAccessTimeUtc;

		}

		public static bool IsSystemField(this Fields fieldType)
		{
			// Returns true for exactly six values: Id, ContainerId, FileParentId, ArtifactPath,
			// TableName and AbstractTypeId. None of these appear in the date list, so no field is
			// classified as both a date field and a system field.
			return fieldType == Fields.Id ||
			       fieldType == Fields.ContainerId ||
			       fieldType == Fields.FileParentId ||
			       fieldType == Fields.ArtifactPath ||
			       fieldType == Fields.TableName ||
			       fieldType == Fields.AbstractTypeId;
		}
	}
}
