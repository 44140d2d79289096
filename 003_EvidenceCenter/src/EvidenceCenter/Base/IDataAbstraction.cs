/*
 * Defines recognized search engines and a broad record for one extracted data item. The record
 * holds its byte offset, length and found-at location; safe local and UTC times; dozens of
 * optional string fields for messages, mail, social posts, files and URLs; and settable
 * classification fields for search term, URL category, engine and coordinates.
 */
using System;
using EvidenceCenter.Base.ArtifactPathes;

namespace EvidenceCenter.Base
{
    /// <summary>
    /// Unrecognized is the default 0. The rest count up from 1 in declaration order, so inserting a
    /// member shifts the values after it.
    /// </summary>
    public enum SearchEngineType
    {
        Unrecognized,
        Google,
        Bing,
        Yahoo,
        GoogleMaps,
        YandexMaps,
        YandexMail,
        YandexSearch,
        BingMaps,
        YandexRemote,
        Yandex3dMap,
        YandexImages,
        Baidu,
        YouTube,
        GooglePlus,
        Yandex,
        Alexa,
        Duckduckgo,
        Wikileaks,
        WebMail
    }

    /// <summary>
    /// Most members are read-only strings, and a field that does not apply to the item's kind has
    /// no required value.
    /// </summary>
    public interface IDataAbstraction : IKeyAbstraction, IProfileItemKeyAbstraction, IOverviewItem, IArtifactPathProvider
    {
        /// <summary>
        /// Offset and Length give where the item's bytes lie, and FoundAt names where it was found.
        /// </summary>
        long Offset { get; }
        long Length { get; }
        string FoundAt { get; }

        /// <summary>
        /// Both times are non-nullable DateTime values, given as local and as UTC.
        /// </summary>
        DateTime LocalTimeSafe { get; }
        DateTime UtcTimeSafe { get; }
        
        /// <summary>
        /// Message fields: text, interlocutor, type, and talk, conversation and sender ids.
        /// </summary>
        string Message { get; } 
 
        string Interlocutor { get; }
        
        string Type { get; }
             
        string TalkId { get; }

        string ConversationId { get; }

        string SenderId { get; }
       
        string MessageParameters { get; }

        string InterlocutorUID { get; }

        string Url { get; }

        string LastModified { get; }

        string LastAccessed { get; }

        /// <summary>
        /// Mail-style fields: sender and recipient names and addresses, read flag, message id,
        /// copy, signer, topic, preview and labels.
        /// </summary>
        string SenderName { get; }

        string EntryType { get; }

        string Sender { get; }

        string Recipient { get; }

        string InterlocutorHash { get; }

        string ReadFlag { get; }

        string RecipientName { get; }

        string MessageId { get; }
                     
        string Caller { get; }

        string CopyTo { get; }

        string SignedBy { get; }
        
        string Topic { get; }

        string Preview { get; }
        
        string Labels { get; }

        string Rest { get; }

        string ChatName { get; }

        string Identities { get; }

        string Participants { get; }

        string Reason { get; }

        string Account { get; }

        string Protocol { get; }

        /// <summary>
        /// Obsolete with a message and no error flag, so any use compiles with a warning.
        /// </summary>
        [Obsolete("Do not use it")]
        string UTF8Data { get; }

        [Obsolete("Do not use it")]
        string UnicodeData { get; }

        /// <summary>
        /// FileSize is a string here, unlike the numeric sizes on other artifact interfaces.
        /// </summary>
        string FileName { get; }

        string FileSize { get; }

        string Bcc { get; }

        string ProfilePhoto { get; }

        string Email { get; }
        
        string FirstName { get; }

        string LastName { get; }

        /// <summary>
        /// Social-profile fields follow. Counts such as followers, friends and retweets are
        /// strings, so callers must parse them to compare them as numbers.
        /// </summary>
        string RecipientId { get; }

        string Name { get; }

        string ScreenName { get; }

        string Description { get; }

        string DefaultProfile { get; }

        string Following { get; }

        string CreationTime { get; }

        string FollowersCount { get; }

        string FriendsCount { get; }

        string ListedCount { get; }

        string FavoritesCount { get; }

        string RetweetCount { get; }

        string StatusesCount { get; }

        /// <summary>
        /// Location, Place, Geo and Coordinates are raw strings, separate from the numeric Latitude
        /// and Longitude below.
        /// </summary>
        string Location { get; }

        string Place { get; }

        string Geo { get; }

        string Coordinates { get; }

        string Source { get; }

        string Favorited { get; }

        string Urls { get; }

        string UserMentions { get; }

        string InReplyToUserId { get; }

        string InReplyToScreenName { get; }

        string InReplyToStatusId { get; }
        
        /// <summary>
        /// Generic field, game, album and cloud-drive fields follow, all strings.
        /// </summary>
        string FieldValue { get; }

        string Channel { get; }
        
        string PlayerName { get; }

        string SenderGuid { get; }

        string ActivePlayer { get; }

        string SenderPhoto { get; }

        string RecipientPhoto { get; }

        string AlbumLink { get; }

        string AlbumName { get; }

        string TakenAt { get; }

        string Photos { get; }

        string Files { get; }

        string Creator { get; }

        string Path { get; }

        string CommentCount { get; }

        string FolderId { get; }

        string CreatorName { get; }

        string CreatorId { get; }

        string LastModifierId { get; }

        string LastModifierName { get; }

        string ChildCount { get; }

        string SharingLevel { get; }
        
        string FolderName { get; }

        string FilesCount { get; }

        string FoldersCount { get; }

        /// <summary>
        /// Tracker, status, friend and URL visit fields, all strings.
        /// </summary>
        string AlternateTrackerUrls { get; }

        string Status { get; }

        string IsFriend { get; }

        string VisitCount { get; }

        string UrlTitle { get; }

        string TypedCount { get; } 

        /// <summary>
        /// Obsolete without the error flag, so reading Data only produces a compiler warning.
        /// </summary>
        [Obsolete("Do not use")]
        byte[] Data { get; }        

        /// <summary>
        /// Cloud document times, all non-nullable UTC DateTime values.
        /// </summary>
        DateTime PublishTimeUtc {get;}

        DateTime UpdateTimeUtc { get; }

        DateTime EditTimeUtc { get; }

        string ContentType { get; }

        string Author { get; }

        DateTime ModifiedByMeTimeUtc { get; }

        string LastModifiedBy { get; }

        DateTime LastViewedTimeUtc { get; }

        /// <summary>
        /// The MD5 checksum is stored as a string.
        /// </summary>
        string Md5Checksum { get; }

        string SuggestedFileName { get; }

        /// <summary>
        /// Validity flag, with no setter.
        /// </summary>
        bool IsValid { get;}

        /// <summary>
        /// Same two members as IDataProfile, though this interface does not inherit it.
        /// </summary>
        DataProfileType DataProfileType { get; }

        IDeviceKeyAbstraction Device { get; }

        /// <summary>
        /// Json, TextRepresentation and RawTextRepresentation are alternative string forms of the
        /// item.
        /// </summary>
        string Json { get; }

        string ToGender { get; }

        string FromGender { get; }

        string Category { get; }

        string TextRepresentation { get; }

        string RawTextRepresentation { get; }

        /// <summary>
        /// Ex: for converting to DataGridView
        /// </summary>
        System.Collections.Generic.IEnumerable<object> ObjectColumnData();

        /// <summary>
        /// Unlike the fields above, these classification fields are settable, so they can be filled
        /// after extraction.
        /// </summary>
        string SearchTerm { get; set; }
        UrlCategory UrlCategory { get; set; }
        SearchEngineType SearchEngineType { get; set; }
        /// <summary>
        /// Nullable, so null means the coordinate is absent. Zoom is nullable too.
        /// </summary>
        double? Latitude { get; set; }
        double? Longitude { get; set; }
        double? Altitude { get; set; }

        int? Zoom { get; set; }  

        /// <summary>
        /// Thread, status and event ids as strings.
        /// </summary>
        string ThreadId { get; }
        string StatusId { get; }
        string EventId { get; }
    }
}
