/*
 * Builds a fixed, in-memory catalogue of DataTypeInfo records once and serves it by list or by
 * numeric Id. Each record pairs a DataType key with a display name, an icon name, a HistoryType
 * category and an OperatingSystems value. The static constructor appends every record to a local
 * List in a set order, then wraps that list in the ReadOnlyCollection held by the dataTypes field,
 * which is the only state the class keeps. GetSupportedDataTypes returns that collection.
 * GetAnalyzersById scans it for the first record with a matching Id, and GetAnalyzersByIds repeats
 * that lookup for each requested Id and drops ids that match nothing. The runtime runs the static
 * constructor before any of these methods executes, so callers make no setup call first.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using EvidenceCenter.Base;

using Fennetor.Core;
using Fennetor.Api.Stubs;

namespace Fennetor.Api.Analyzers
{
	/// <summary>
	///     Contains list of data types handled by the analyzers.
	/// </summary>
    public static class DataTypeInfoList
    {
		/// <summary>
		///     List of supported analyzers.
		/// </summary>
        private static readonly ReadOnlyCollection<DataTypeInfo> dataTypes;

		/// <summary>
		///     Performs static initialization of class DataTypeInfoList.
		/// </summary>
		static DataTypeInfoList()
        {		
			// Records are gathered in this local list, not in the field, and are wrapped into
			// dataTypes only at the end of the constructor. No other reference to the list leaves
			// the constructor, so once initialization completes nothing can add, remove or reorder
			// records. The runtime runs this static constructor once, before the first use of the
			// class. If it threw, every later use of the class would fail with a
			// TypeInitializationException instead of returning a partial catalogue.
			List < DataTypeInfo > dataTypesStatic;
			#region Instant messengers (Android)

			// Records are appended in source order, and callers see that order:
			// GetSupportedDataTypes returns it unchanged and GetAnalyzersById returns the first
			// match in it. The compiler ignores the #region markers below, so a record's region
			// has no effect on its platform, its category or its position in the list. Only the
			// System and HistoryType values written into each record decide how that record is
			// classified.
			dataTypesStatic = new List<DataTypeInfo>();
			
			// Each record is built with an object initializer: the type's constructor runs first,
			// then each listed property is assigned. Id is the lookup key used by
			// GetAnalyzersById. Every Id in this constructor is a distinct positive number, and
			// the numbers rise in the order the records are added, so a lookup by Id finds at most
			// one record. DataType is not unique: Aim reappears for Mac (89 and 90) and Windows
			// (110), and those records differ from this one only by Id and System.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 1,
												  DataType = "Aim",
												  DisplayName = "AIM",
												  IconName = "Aim.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			// Every record in this first block sets HistoryType.InstantMessages and
			// OperatingSystems.Android. Every record in the whole constructor sets DataProfile to
			// DataProfileType.None and AnalysisType to AnalysisType.None, so code that branches on
			// either of those two properties finds the same value for all of them.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 2,
												  DataType = "Badoo",
												  DisplayName = "Badoo",
												  IconName = "badoo.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			// IconName is written out on its own rather than derived from DataType or DisplayName.
			// Bbm here takes blackberry_backup.ico, so renaming the key or the display text leaves
			// the icon unchanged, and changing the icon needs an edit to this property alone.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 3,
												  DataType = "Bbm",
												  DisplayName = "BBM",
												  IconName = "blackberry_backup.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			// Brosix is registered five times in this constructor: Android (4), iOS (50), Mac (91)
			// and Windows (111 and 112). GetAnalyzersByIds with ids {4, 50} returns two separate
			// objects that share the DataType Brosix and differ in Id and System, in the order the
			// ids were given.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 4,
												  DataType = "Brosix",
												  DisplayName = "Brosix",
												  IconName = "brosix.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			// The key ChatOn and the display text ChatON differ only in the case of one letter. An
			// ordinal string comparison treats them as different strings, so the key and the
			// display text are not interchangeable.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 5,
												  DataType = "ChatOn",
												  DisplayName = "ChatON",
												  IconName = "chaton.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			// In this first block each Id is one more than the record's zero-based index in the
			// collection; CommFort, with Id 6, sits at index 5. The relation stops at index 56,
			// which holds Id 58 because no record carries Id 57. Reading the collection by index
			// with an Id therefore returns the wrong record from that point on, and lookups by Id
			// go through GetAnalyzersById instead.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 6,
												  DataType = "CommFort",
												  DisplayName = "CommFort",
												  IconName = "commfort.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			// Here the key and the display text are both eBuddy. The iOS record with Id 52 uses
			// the separate key EbuddyXms with the same icon file, so a search by DataType for
			// eBuddy does not return that iOS record.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 7,
												  DataType = "eBuddy",
												  DisplayName = "eBuddy",
												  IconName = "ebuddy.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			// Apart from Id, this record has the same values as the eBuddy record with Id 7 above.
			// The two stay separate objects and separate entries. GetAnalyzersById(7) and
			// GetAnalyzersById(8) each return their own record, and GetSupportedDataTypes lists
			// both, so code that groups by DataType and System sees two Android eBuddy entries.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 8,
												  DataType = "eBuddy",
												  DisplayName = "eBuddy",
												  IconName = "ebuddy.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			// Facebook is filed under InstantMessages both here and in its Windows record (Id
			// 116). HistoryType is stored separately in each record, so changing the category of
			// one record leaves the other unchanged.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 9,
												  DataType = "Facebook",
												  DisplayName = "Facebook",
												  IconName = "Facebook.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			// FireChat has two records, this Android one and the iOS one with Id 53. They match in
			// every value except Id and System, which is the usual shape when one application is
			// listed for several platforms.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 10,
												  DataType = "FireChat",
												  DisplayName = "FireChat",
												  IconName = "firechat.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 11,
												  DataType = "Fring",
												  DisplayName = "Fring",
												  IconName = "fring.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			// DataType keys are written without punctuation even when the display text has it:
			// Google+ becomes GooglePlus here, and Im+ becomes ImPlus below. The one key in this
			// constructor that holds a space is Ares Galaxy, Id 476.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 12,
												  DataType = "GooglePlus",
												  DisplayName = "Google+",
												  IconName = "GooglePlus.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 13,
												  DataType = "Grindr",
												  DisplayName = "Grindr",
												  IconName = "Grindr.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			// Records for one application need not be next to each other. Growlr on iOS is Id 513,
			// appended near the end, so code that wants every Growlr record has to filter the
			// whole collection instead of reading the neighbours of this entry.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 14,
												  DataType = "Growlr",
												  DisplayName = "Growlr",
												  IconName = "growlr.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 15,
												  DataType = "Hangouts",
												  DisplayName = "Hangouts",
												  IconName = "hangouts.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			// Inside a regular C# string literal the pair \\ is an escape for one backslash
			// character. The stored display text therefore has a single backslash between the two
			// names, both here and in the records with Ids 58, 127 and 128 that use the same
			// literal.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 16,
												  DataType = "IcqMailRu",
												  DisplayName = "ICQ \\ Mail.Ru Agent",
												  IconName = "Icq6.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			// Icq and IcqMailRu are separate keys that use the same icon file, Icq6.ico, so the
			// icon alone does not tell them apart. Icq has records for Android (17), Linux (82),
			// Mac (95) and eight for Windows (121 to 126, 129 and 490).
			dataTypesStatic.Add(new DataTypeInfo{ Id = 17,
												  DataType = "Icq",
												  DisplayName = "ICQ",
												  IconName = "Icq6.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			// ImPlus has this Android record and the iOS record with Id 59. Both display Im+,
			// showing again that the key spells out the plus sign the display text keeps.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 18,
												  DataType = "ImPlus",
												  DisplayName = "Im+",
												  IconName = "implus.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			// The key KakaoTalk has no space while its display text has one. The iOS record with
			// Id 60 repeats both strings exactly, so code that compares either string across
			// platforms finds the same value.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 19,
												  DataType = "KakaoTalk",
												  DisplayName = "Kakao Talk",
												  IconName = "kakao.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 20,
												  DataType = "Kik",
												  DisplayName = "Kik",
												  IconName = "kik.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			// Line has records for Android (21) and iOS (62). The Windows record with Id 130 uses
			// a different key, LineWindows8, but the same icon line.ico, so a DataType search for
			// Line returns only the two mobile records.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 21,
												  DataType = "Line",
												  DisplayName = "Line",
												  IconName = "line.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			// MailRuAgent is a messenger key and differs from MailRu, the mail key used by Ids 186
			// and 512. The two keys have different icons and different categories, so they are not
			// interchangeable.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 22,
												  DataType = "MailRuAgent",
												  DisplayName = "Mail.ru Agent",
												  IconName = "MailAgent.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			// This record repeats Id 22 in every value except Id. A search by DataType and System
			// cannot choose between the two records, and only their Ids keep them apart.
			// MailRuAgent also has a Mac record (102) and four Windows records (131 to 134).
			dataTypesStatic.Add(new DataTypeInfo{ Id = 23,
												  DataType = "MailRuAgent",
												  DisplayName = "Mail.ru Agent",
												  IconName = "MailAgent.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 24,
												  DataType = "MeetMe",
												  DisplayName = "MeetMe",
												  IconName = "meetme.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			// The display text Meow chat has a space and a lowercase second word, while the key
			// MeowChat has neither. The iOS record with Id 64 copies both strings unchanged.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 25,
												  DataType = "MeowChat",
												  DisplayName = "Meow chat",
												  IconName = "meowchat.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 26,
												  DataType = "NextPlus",
												  DisplayName = "NextPlus",
												  IconName = "nextplus.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 27,
												  DataType = "Odnoklassniki",
												  DisplayName = "Odnoklassniki",
												  IconName = "odnoklassniki.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			// The key ooVoo starts with a lowercase letter, as the keys eBuddy, eM, iChat, mIrc
			// and aMsn also do. Any code that compares keys with a case-sensitive comparison has
			// to keep that exact casing. ooVoo also appears as Ids 67, 140 and 141.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 28,
												  DataType = "ooVoo",
												  DisplayName = "ooVoo",
												  IconName = "oovoo.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});

			// The layout of the initializers changes through this constructor (braces on their own
			// lines, different indentation), but the layout does not change the record that is
			// built. Skype has the most records of any key: Android 29, iOS 70, 71 and 477, Linux
			// 87, Mac 104, and Windows 151, 152 and 153.
			dataTypesStatic.Add(new DataTypeInfo {
				Id = 29,
				DataType = "Skype",
				DisplayName = "Skype",
				IconName = "Skype.ico",
				HistoryType = HistoryType.InstantMessages,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.Android,
				AnalysisType = AnalysisType.None
			});

			dataTypesStatic.Add(new DataTypeInfo {
				Id = 30,
				DataType = "Snapchat",
				DisplayName = "Snapchat",
				IconName = "Snapchat.ico",
				HistoryType = HistoryType.InstantMessages,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.Android,
				AnalysisType = AnalysisType.None
			});
			
			// Tango is listed for Android here and for iOS as Id 72. Both records use the same
			// icon and the same category, so only System separates them when a caller filters by
			// platform.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 31,
												  DataType = "Tango",
												  DisplayName = "Tango",
												  IconName = "tango.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			// Telegram has this Android record and no other, so filtering the catalogue for the
			// key Telegram with any other System value returns nothing.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 32,
												  DataType = "Telegram",
												  DisplayName = "Telegram",
												  IconName = "telegram.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			// Textie's iOS record is Id 515, added long after this one. The same holds for
			// TextPlus (35 and 516), which is why records are looked up by value or Id rather than
			// by their position in the list.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 33,
												  DataType = "Textie",
												  DisplayName = "Textie",
												  IconName = "textie.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 34,
												  DataType = "TextMe",
												  DisplayName = "TextMe",
												  IconName = "textme.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 35,
												  DataType = "TextPlus",
												  DisplayName = "Text Plus",
												  IconName = "textplus.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 36,
												  DataType = "Touch",
												  DisplayName = "Touch",
												  IconName = "touch.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			// Tumblr is filed under InstantMessages here and again in its iOS record (Id 514), so
			// it is grouped with the messengers rather than with the application database records.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 37,
												  DataType = "Tumblr",
												  DisplayName = "Tumblr",
												  IconName = "Tumblr.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 38,
												  DataType = "Twitter",
												  DisplayName = "Twitter",
												  IconName = "twitter.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			// Viber has four records: this Android one, iOS 75, and Windows 157 and 158. The two
			// Windows records match in every value but Id.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 39,
												  DataType = "Viber",
												  DisplayName = "Viber",
												  IconName = "viber.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			// Vipole appears for Android (40), Windows (159) and iOS (509). The iOS record was
			// added far later in the list, which is where it appears in GetSupportedDataTypes.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 40,
												  DataType = "Vipole",
												  DisplayName = "Vipole",
												  IconName = "vipole.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 41,
												  DataType = "VKontakte",
												  DisplayName = "VKontakte",
												  IconName = "vkontakte.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			// This record differs from Id 41 only by Id, so GetSupportedDataTypes returns two
			// Android VKontakte entries with the same key, text and icon.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 42,
												  DataType = "VKontakte",
												  DisplayName = "VKontakte",
												  IconName = "vkontakte.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 43,
												  DataType = "Voxer",
												  DisplayName = "Voxer",
												  IconName = "voxer.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 44,
												  DataType = "Wamba",
												  DisplayName = "Wamba",
												  IconName = "wamba.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			// WeChat has this record and iOS Id 77. Apart from Id and System their values are
			// identical, so copying a record to a new platform comes down to a new unused Id and a
			// different System.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 45,
												  DataType = "WeChat",
												  DisplayName = "WeChat",
												  IconName = "wechat.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 46,
												  DataType = "WhatsApp",
												  DisplayName = "WhatsApp",
												  IconName = "whatsapp.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			// WhatsApp has two Android records, 46 and 47, that differ only by Id, and one iOS
			// record, 78. Each of the three objects is a separate instance.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 47,
												  DataType = "WhatsApp",
												  DisplayName = "WhatsApp",
												  IconName = "whatsapp.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 48,
												  DataType = "Xabber",
												  DisplayName = "Xabber",
												  IconName = "xabber.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			// The icon Yahoo.ico is shared by the messenger key YahooMessenger (Ids 49, 76 and
			// 108) and the mail key YahooMail (Ids 187 and 540). Replacing that icon file changes
			// how both keys are shown.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 49,
												  DataType = "YahooMessenger",
												  DisplayName = "Yahoo! Messenger",
												  IconName = "Yahoo.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			#endregion
			
			#region Instant messengers (iOS)
			
			// The iOS block starts at Id 50, one after the last Android messenger record. The same
			// applications reappear with new Ids and System set to OperatingSystems.iOS, and this
			// Brosix record repeats the Android record with Id 4 in every other value.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 50,
												  DataType = "Brosix",
												  DisplayName = "Brosix",
												  IconName = "brosix.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.iOS,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 51,
												  DataType = "ChatOn",
												  DisplayName = "ChatON",
												  IconName = "chaton.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.iOS,
												  AnalysisType = AnalysisType.None
												});
			
			// EbuddyXms is this block's counterpart to the Android eBuddy records but under its
			// own key, so a search by DataType treats the two as unrelated applications even
			// though both use ebuddy.ico.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 52,
												  DataType = "EbuddyXms",
												  DisplayName = "Ebuddy XMS",
												  IconName = "ebuddy.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.iOS,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 53,
												  DataType = "FireChat",
												  DisplayName = "FireChat",
												  IconName = "firechat.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.iOS,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 54,
												  DataType = "Fring",
												  DisplayName = "Fring",
												  IconName = "fring.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.iOS,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 55,
												  DataType = "Grindr",
												  DisplayName = "Grindr",
												  IconName = "Grindr.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.iOS,
												  AnalysisType = AnalysisType.None
												});
			
			// On iOS HeyTell uses the bare key HeyTell, while the Android record with Id 496 uses
			// AndroidHeyTell. Both show the text HeyTell, so any code that relies on the key to
			// find the same application on both platforms gets two different strings.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 56,
												  DataType = "HeyTell",
												  DisplayName = "HeyTell",
												  IconName = "heytell.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.iOS,
												  AnalysisType = AnalysisType.None
												});
			
			// Ids jump from 56 to 58 here, so no record carries Id 57. GetAnalyzersById(57) scans
			// the whole collection and returns null, and GetAnalyzersByIds leaves 57 out of its
			// result without any sign that it was asked for.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 58,
												  DataType = "IcqMailRu",
												  DisplayName = "ICQ \\ Mail.Ru Agent",
												  IconName = "Icq6.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.iOS,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 59,
												  DataType = "ImPlus",
												  DisplayName = "Im+",
												  IconName = "implus.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.iOS,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 60,
												  DataType = "KakaoTalk",
												  DisplayName = "Kakao Talk",
												  IconName = "kakao.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.iOS,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 61,
												  DataType = "Kik",
												  DisplayName = "Kik",
												  IconName = "kik.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.iOS,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 62,
												  DataType = "Line",
												  DisplayName = "Line",
												  IconName = "line.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.iOS,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 63,
												  DataType = "MeetMe",
												  DisplayName = "MeetMe",
												  IconName = "meetme.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.iOS,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 64,
												  DataType = "MeowChat",
												  DisplayName = "Meow chat",
												  IconName = "meowchat.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.iOS,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 65,
												  DataType = "NextPlus",
												  DisplayName = "NextPlus",
												  IconName = "nextplus.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.iOS,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 66,
												  DataType = "Odnoklassniki",
												  DisplayName = "Odnoklassniki",
												  IconName = "odnoklassniki.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.iOS,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 67,
												  DataType = "ooVoo",
												  DisplayName = "ooVoo",
												  IconName = "oovoo.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.iOS,
												  AnalysisType = AnalysisType.None
												});
			
			// Paltalk is listed for iOS here and for Android much later (Id 499). The two records
			// share key, text, icon and category.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 68,
												  DataType = "Paltalk",
												  DisplayName = "Paltalk",
												  IconName = "paltalk.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.iOS,
												  AnalysisType = AnalysisType.None
												});
			
			// Recents sits in the iOS messenger region but is filed under HistoryType.Mails, and
			// it takes its icon from the AppIcons.MailsIco member instead of a file-name literal.
			// The value therefore comes from wherever AppIcons defines it, and changing that
			// member changes every record that uses it.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 69,
												  DataType = "Recents",
												  DisplayName = "Recents",
												  IconName = AppIcons.MailsIco,
												  HistoryType = HistoryType.Mails,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.iOS,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 70,
												  DataType = "Skype",
												  DisplayName = "Skype",
												  IconName = "Skype.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.iOS,
												  AnalysisType = AnalysisType.None
												});
			
			// This record repeats Id 70 in every value but Id, giving iOS two Skype records here;
			// a third iOS Skype record, Id 477, is added later in a different region.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 71,
												  DataType = "Skype",
												  DisplayName = "Skype",
												  IconName = "Skype.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.iOS,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 72,
												  DataType = "Tango",
												  DisplayName = "Tango",
												  IconName = "tango.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.iOS,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 73,
												  DataType = "TextMe",
												  DisplayName = "TextMe",
												  IconName = "textme.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.iOS,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 74,
												  DataType = "Touch",
												  DisplayName = "Touch",
												  IconName = "touch.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.iOS,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 75,
												  DataType = "Viber",
												  DisplayName = "Viber",
												  IconName = "viber.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.iOS,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 76,
												  DataType = "YahooMessenger",
												  DisplayName = "Yahoo! Messenger",
												  IconName = "Yahoo.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.iOS,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 77,
												  DataType = "WeChat",
												  DisplayName = "WeChat",
												  IconName = "wechat.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.iOS,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 78,
												  DataType = "WhatsApp",
												  DisplayName = "WhatsApp",
												  IconName = "whatsapp.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.iOS,
												  AnalysisType = AnalysisType.None
												});
			
			#endregion
			
			#region Instant messengers (Linux)
			
			// Linux records run from Id 79 to 87 and all of them are messengers. Apart from four
			// records whose System combines every platform value, no record outside this block
			// uses OperatingSystems.Linux.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 79,
												  DataType = "aMsn",
												  DisplayName = "aMSN",
												  IconName = "amsn.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Linux,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 80,
												  DataType = "Emesene",
												  DisplayName = "Emesene",
												  IconName = "emesene.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Linux,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 81,
												  DataType = "Empathy",
												  DisplayName = "Empathy",
												  IconName = "empathy.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Linux,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 82,
												  DataType = "Icq",
												  DisplayName = "ICQ",
												  IconName = "Icq6.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Linux,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 83,
												  DataType = "KMess",
												  DisplayName = "KMess",
												  IconName = "Kmess.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Linux,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 84,
												  DataType = "Kopete",
												  DisplayName = "Kopete",
												  IconName = "kopete.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Linux,
												  AnalysisType = AnalysisType.None
												});
			
			// Mercury here is a Linux messenger. The same key reappears for Mac (103) and as a
			// browser on Android (170) and iOS (501), and the browser records use the different
			// icon mercurybrowser.ico and HistoryType.InternetHistory. DataType alone therefore
			// does not say which kind of application is meant; only HistoryType tells the
			// messenger and browser records apart.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 85,
												  DataType = "Mercury",
												  DisplayName = "Mercury",
												  IconName = "mercury.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Linux,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 86,
												  DataType = "Psi",
												  DisplayName = "Psi",
												  IconName = "psi.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Linux,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 87,
												  DataType = "Skype",
												  DisplayName = "Skype",
												  IconName = "Skype.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Linux,
												  AnalysisType = AnalysisType.None
												});
			
			#endregion
			
			#region Instant messengers (Mac OS)
			
			// Mac messengers run from Id 88 to 108, each with System set to OperatingSystems.Mac
			// and HistoryType.InstantMessages.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 88,
												  DataType = "Adium",
												  DisplayName = "Adium",
												  IconName = "adium.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Mac,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 89,
												  DataType = "Aim",
												  DisplayName = "AIM",
												  IconName = "Aim.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Mac,
												  AnalysisType = AnalysisType.None
												});
			
			// This is the second Mac AIM record and differs from Id 89 only by Id. The same
			// pattern repeats below for iChat (93 and 94) and InstantBird (96 and 97).
			dataTypesStatic.Add(new DataTypeInfo{ Id = 90,
												  DataType = "Aim",
												  DisplayName = "AIM",
												  IconName = "Aim.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Mac,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 91,
												  DataType = "Brosix",
												  DisplayName = "Brosix",
												  IconName = "brosix.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Mac,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 92,
												  DataType = "Fire",
												  DisplayName = "Fire",
												  IconName = "fire.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Mac,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 93,
												  DataType = "iChat",
												  DisplayName = "iChat",
												  IconName = "iChat.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Mac,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 94,
												  DataType = "iChat",
												  DisplayName = "iChat",
												  IconName = "iChat.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Mac,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 95,
												  DataType = "Icq",
												  DisplayName = "ICQ",
												  IconName = "Icq6.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Mac,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 96,
												  DataType = "InstantBird",
												  DisplayName = "InstantBird",
												  IconName = "Instantbird.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Mac,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 97,
												  DataType = "InstantBird",
												  DisplayName = "InstantBird",
												  IconName = "Instantbird.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Mac,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 98,
												  DataType = "Ircle",
												  DisplayName = "Ircle",
												  IconName = "ircle.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Mac,
												  AnalysisType = AnalysisType.None
												});
			
			// The key Jclaim differs in case from the display text JClaim, and the icon file
			// jc.ico follows neither of them, another case where the three strings are set
			// separately.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 99,
												  DataType = "Jclaim",
												  DisplayName = "JClaim",
												  IconName = "jc.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Mac,
												  AnalysisType = AnalysisType.None
												});
			
			// Jitsi is listed for Mac here and for Windows as Id 485, which is added after the
			// connection records instead of inside the Windows messenger block.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 100,
												  DataType = "Jitsi",
												  DisplayName = "Jitsi",
												  IconName = "jitsi.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Mac,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 101,
												  DataType = "Kadu",
												  DisplayName = "Kadu",
												  IconName = "Kadu.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Mac,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 102,
												  DataType = "MailRuAgent",
												  DisplayName = "Mail.ru Agent",
												  IconName = "MailAgent.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Mac,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 103,
												  DataType = "Mercury",
												  DisplayName = "Mercury",
												  IconName = "mercury.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Mac,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 104,
												  DataType = "Skype",
												  DisplayName = "Skype",
												  IconName = "Skype.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Mac,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 105,
												  DataType = "Snak",
												  DisplayName = "Snak",
												  IconName = "Snak.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Mac,
												  AnalysisType = AnalysisType.None
												});
			
			// Trillian appears for Mac here and for Windows as Id 156, with the same icon and text
			// in both records.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 106,
												  DataType = "Trillian",
												  DisplayName = "Trillian",
												  IconName = "Trillian.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Mac,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 107,
												  DataType = "XChatAqua",
												  DisplayName = "X-Chat Aqua",
												  IconName = "xchat.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Mac,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 108,
												  DataType = "YahooMessenger",
												  DisplayName = "Yahoo! Messenger",
												  IconName = "Yahoo.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Mac,
												  AnalysisType = AnalysisType.None
												});
			
			#endregion
			
			#region Instant messengers (Windows)
			
			// Windows messengers run from Id 109 to 162. The key AndRq spells out the word while
			// the display text uses the ampersand, so the display text is not derived from the
			// key.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 109,
												  DataType = "AndRq",
												  DisplayName = "&RQ",
												  IconName = "AndRQ.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 110,
												  DataType = "Aim",
												  DisplayName = "AIM",
												  IconName = "Aim.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 111,
												  DataType = "Brosix",
												  DisplayName = "Brosix",
												  IconName = "brosix.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			// Windows has two Brosix records, this one and Id 111, that differ only by Id. Brosix
			// thus reaches five records across four platforms.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 112,
												  DataType = "Brosix",
												  DisplayName = "Brosix",
												  IconName = "brosix.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 113,
												  DataType = "ChatZilla",
												  DisplayName = "ChatZilla",
												  IconName = "chatzilla.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 114,
												  DataType = "Digsby",
												  DisplayName = "Digsby",
												  IconName = "Digsby.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			// The display text here is eM Client, yet the record is filed under
			// HistoryType.InstantMessages, not Mails. Grouping by HistoryType places it with the
			// messengers.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 115,
												  DataType = "eM",
												  DisplayName = "eM Client",
												  IconName = "eM.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 116,
												  DataType = "Facebook",
												  DisplayName = "Facebook",
												  IconName = "Facebook.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 117,
												  DataType = "GaduGadu",
												  DisplayName = "Gadu-Gadu",
												  IconName = "GG.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			// This second Gadu-Gadu record repeats Id 117 in every value but Id. Code that builds
			// one entry per DataType and System would fold the two records into one.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 118,
												  DataType = "GaduGadu",
												  DisplayName = "Gadu-Gadu",
												  IconName = "GG.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 119,
												  DataType = "Gajim",
												  DisplayName = "Gajim",
												  IconName = "gajim.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 120,
												  DataType = "GoogleHello",
												  DisplayName = "Google Hello",
												  IconName = "Hello.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			// Windows has eight Icq records: 121 to 126, 129 and 490. All eight carry the same
			// key, text and icon, and each can be fetched on its own only through its Id.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 121,
												  DataType = "Icq",
												  DisplayName = "ICQ",
												  IconName = "Icq6.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 122,
												  DataType = "Icq",
												  DisplayName = "ICQ",
												  IconName = "Icq6.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 123,
												  DataType = "Icq",
												  DisplayName = "ICQ",
												  IconName = "Icq6.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 124,
												  DataType = "Icq",
												  DisplayName = "ICQ",
												  IconName = "Icq6.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 125,
												  DataType = "Icq",
												  DisplayName = "ICQ",
												  IconName = "Icq6.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 126,
												  DataType = "Icq",
												  DisplayName = "ICQ",
												  IconName = "Icq6.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 127,
												  DataType = "IcqMailRu",
												  DisplayName = "ICQ \\ Mail.Ru Agent",
												  IconName = "Icq6.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});

			// IcqMailRu has two Windows records, 127 and 128, that differ only by Id. The same key
			// is also used for Android (16) and iOS (58).
			dataTypesStatic.Add(new DataTypeInfo{ Id = 128,
												  DataType = "IcqMailRu",
												  DisplayName = "ICQ \\ Mail.Ru Agent",
												  IconName = "Icq6.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 129,
												  DataType = "Icq",
												  DisplayName = "ICQ",
												  IconName = "Icq6.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			// LineWindows8 is the one key in this constructor that contains a digit. It keeps the
			// icon of the Line records, so the icon still ties it visually to Line while a
			// DataType search treats it as a separate application.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 130,
												  DataType = "LineWindows8",
												  DisplayName = "Line Windows 8",
												  IconName = "line.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			// Windows has four MailRuAgent records (131 to 134) that differ only by Id, which puts
			// seven MailRuAgent records in the catalogue counting the two Android records and the
			// one Mac record.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 131,
												  DataType = "MailRuAgent",
												  DisplayName = "Mail.ru Agent",
												  IconName = "MailAgent.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 132,
												  DataType = "MailRuAgent",
												  DisplayName = "Mail.ru Agent",
												  IconName = "MailAgent.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 133,
												  DataType = "MailRuAgent",
												  DisplayName = "Mail.ru Agent",
												  IconName = "MailAgent.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 134,
												  DataType = "MailRuAgent",
												  DisplayName = "Mail.ru Agent",
												  IconName = "MailAgent.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 135,
												  DataType = "Miranda",
												  DisplayName = "Miranda",
												  IconName = "Miranda.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 136,
												  DataType = "mIrc",
												  DisplayName = "mIRC",
												  IconName = "mirc.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			// The display text MSN/Live Messenger holds a slash while the key is just Msn, so code
			// that makes file or path names from display text would meet a path separator here.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 137,
												  DataType = "Msn",
												  DisplayName = "MSN/Live Messenger",
												  IconName = "Msn.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 138,
												  DataType = "MySpace",
												  DisplayName = "MySpace IM",
												  IconName = "MySpace.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 139,
												  DataType = "Nimbuzz",
												  DisplayName = "Nimbuzz",
												  IconName = "Nimbuzz.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 140,
												  DataType = "ooVoo",
												  DisplayName = "ooVoo",
												  IconName = "oovoo.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			// This second Windows ooVoo record differs from Id 140 only by Id. Qip (144 and 145)
			// and QQ (147 and 148) below follow the same pattern.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 141,
												  DataType = "ooVoo",
												  DisplayName = "ooVoo",
												  IconName = "oovoo.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 142,
												  DataType = "Pidgin",
												  DisplayName = "Pidgin",
												  IconName = "Pidgin.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 143,
												  DataType = "Psi",
												  DisplayName = "Psi",
												  IconName = "psi.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 144,
												  DataType = "Qip",
												  DisplayName = "QIP",
												  IconName = "Qip.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 145,
												  DataType = "Qip",
												  DisplayName = "QIP",
												  IconName = "Qip.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 146,
												  DataType = "QipInfium",
												  DisplayName = "QIP Infium",
												  IconName = "QipInfium.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 147,
												  DataType = "QQ",
												  DisplayName = "QQ",
												  IconName = "QQ.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 148,
												  DataType = "QQ",
												  DisplayName = "QQ",
												  IconName = "QQ.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 149,
												  DataType = "QutIm",
												  DisplayName = "qutIM",
												  IconName = "Qutim.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 150,
												  DataType = "Sim",
												  DisplayName = "SIM",
												  IconName = "Sim.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 151,
												  DataType = "Skype",
												  DisplayName = "Skype",
												  IconName = "Skype.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			// Windows has three Skype records, 151, 152 and 153. Within that platform they can be
			// told apart only by Id.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 152,
												  DataType = "Skype",
												  DisplayName = "Skype",
												  IconName = "Skype.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 153,
												  DataType = "Skype",
												  DisplayName = "Skype",
												  IconName = "Skype.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			// TeamViewer is filed under InstantMessages, and its two Windows records, 154 and 155,
			// differ only by Id.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 154,
												  DataType = "TeamViewer",
												  DisplayName = "Team Viewer",
												  IconName = "teamviewer.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 155,
												  DataType = "TeamViewer",
												  DisplayName = "Team Viewer",
												  IconName = "teamviewer.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 156,
												  DataType = "Trillian",
												  DisplayName = "Trillian",
												  IconName = "Trillian.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 157,
												  DataType = "Viber",
												  DisplayName = "Viber",
												  IconName = "viber.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 158,
												  DataType = "Viber",
												  DisplayName = "Viber",
												  IconName = "viber.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 159,
												  DataType = "Vipole",
												  DisplayName = "Vipole",
												  IconName = "vipole.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 160,
												  DataType = "Virtus",
												  DisplayName = "Virtus",
												  IconName = "Virtus.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
            
			// Ids jump from 160 to 162, so GetAnalyzersById(161) returns null. Zello on Windows is
			// filed here as a messenger, while its Android and iOS records (465 and 468) use
			// HistoryType.DatabaseContents.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 162,
												  DataType = "Zello",
												  DisplayName = "Zello",
												  IconName = "zello.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			#endregion
			
			#region Browsers
			
			// Every record from Id 163 to 183 uses HistoryType.InternetHistory, with platforms
			// mixed inside one region: Android from 163 to 171, then iOS, Mac and Windows. The
			// platform of each record comes only from its System value.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 163,
												  DataType = "AndroidBrowser",
												  DisplayName = "Android browser",
												  IconName = "androidbrowser.ico",
												  HistoryType = HistoryType.InternetHistory,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 164,
												  DataType = "Baidu",
												  DisplayName = "Baidu",
												  IconName = "Baidu.ico",
												  HistoryType = HistoryType.InternetHistory,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 165,
												  DataType = "Chrome",
												  DisplayName = "Chrome",
												  IconName = "Chrome.ico",
												  HistoryType = HistoryType.InternetHistory,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 166,
												  DataType = "Dolphin",
												  DisplayName = "Dolphin",
												  IconName = "dolphin.ico",
												  HistoryType = HistoryType.InternetHistory,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			// Downloads is filed as internet history for Android. It is the only record in this
			// region whose key is not a browser's name.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 167,
												  DataType = "Downloads",
												  DisplayName = "Downloads",
												  IconName = "downloads.ico",
												  HistoryType = HistoryType.InternetHistory,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 168,
												  DataType = "Firefox",
												  DisplayName = "Firefox",
												  IconName = "Firefox.ico",
												  HistoryType = HistoryType.InternetHistory,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 169,
												  DataType = "Maxthon",
												  DisplayName = "Maxthon",
												  IconName = "maxthon.ico",
												  HistoryType = HistoryType.InternetHistory,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			// This Mercury record is a browser: same key as the Linux and Mac messengers, but with
			// the icon mercurybrowser.ico and HistoryType.InternetHistory. The iOS browser record
			// with Id 501 matches it.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 170,
												  DataType = "Mercury",
												  DisplayName = "Mercury",
												  IconName = "mercurybrowser.ico",
												  HistoryType = HistoryType.InternetHistory,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 171,
												  DataType = "Opera",
												  DisplayName = "Opera",
												  IconName = "Opera.ico",
												  HistoryType = HistoryType.InternetHistory,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			// Chrome has four records: Android 165, iOS 172, Windows 175 and Mac 523. The Mac
			// record sits near the end of the list rather than in this region.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 172,
												  DataType = "Chrome",
												  DisplayName = "Chrome",
												  IconName = "Chrome.ico",
												  HistoryType = HistoryType.InternetHistory,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.iOS,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 173,
												  DataType = "Safari",
												  DisplayName = "Safari",
												  IconName = "safari.ico",
												  HistoryType = HistoryType.InternetHistory,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.iOS,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 174,
												  DataType = "Safari",
												  DisplayName = "Safari",
												  IconName = "safari.ico",
												  HistoryType = HistoryType.InternetHistory,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Mac,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 175,
												  DataType = "Chrome",
												  DisplayName = "Chrome",
												  IconName = "Chrome.ico",
												  HistoryType = HistoryType.InternetHistory,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			// Edge borrows the icon InternetExplorer.ico, so Edge and Internet Explorer records
			// show the same icon while keeping separate keys.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 176,
												  DataType = "Edge",
												  DisplayName = "Edge",
												  IconName = "InternetExplorer.ico",
												  HistoryType = HistoryType.InternetHistory,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 177,
												  DataType = "Firefox",
												  DisplayName = "Firefox",
												  IconName = "Firefox.ico",
												  HistoryType = HistoryType.InternetHistory,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			// Firefox has two Windows records, 177 and 178, that differ only by Id, plus records
			// for Android (168), iOS (498) and Mac (524). The iOS record writes its icon file name
			// in lower case, while the others use Firefox.ico.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 178,
												  DataType = "Firefox",
												  DisplayName = "Firefox",
												  IconName = "Firefox.ico",
												  HistoryType = HistoryType.InternetHistory,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 179,
												  DataType = "InternetExplorer",
												  DisplayName = "Internet Explorer",
												  IconName = "InternetExplorer.ico",
												  HistoryType = HistoryType.InternetHistory,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			// This Internet Explorer record repeats Id 179 except for Id. Opera (181 and 182)
			// below has the same two-record layout for Windows.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 180,
												  DataType = "InternetExplorer",
												  DisplayName = "Internet Explorer",
												  IconName = "InternetExplorer.ico",
												  HistoryType = HistoryType.InternetHistory,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});

			dataTypesStatic.Add(new DataTypeInfo{ Id = 181,
												  DataType = "Opera",
												  DisplayName = "Opera",
												  IconName = "Opera.ico",
												  HistoryType = HistoryType.InternetHistory,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 182,
												  DataType = "Opera",
												  DisplayName = "Opera",
												  IconName = "Opera.ico",
												  HistoryType = HistoryType.InternetHistory,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			// Safari appears for iOS (173), Mac (174) and Windows (183) with the same values apart
			// from System and Id.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 183,
												  DataType = "Safari",
												  DisplayName = "Safari",
												  IconName = "safari.ico",
												  HistoryType = HistoryType.InternetHistory,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			#endregion
			
			#region Mail
			
			// Every record from Id 184 to 196 uses HistoryType.Mails. The display text here is
			// written as a single word, DefaultMailApp, and is shown as stored.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 184,
												  DataType = "AndroidMail",
												  DisplayName = "DefaultMailApp",
												  IconName = "Email.ico",
												  HistoryType = HistoryType.Mails,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 185,
												  DataType = "Gmail",
												  DisplayName = "Gmail",
												  IconName = "gmail.ico",
												  HistoryType = HistoryType.Mails,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 186,
												  DataType = "MailRu",
												  DisplayName = "Mail.ru Mail",
												  IconName = "MailRuMail.ico",
												  HistoryType = HistoryType.Mails,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			// YahooMail has this Android record in Mails, and the iOS record with Id 540 files the
			// same key under HistoryType.DatabaseContents with the display text Yahoo! Mail.
			// Grouping by category therefore places the two platforms' YahooMail records in
			// different groups.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 187,
												  DataType = "YahooMail",
												  DisplayName = "Yahoo Mail",
												  IconName = "Yahoo.ico",
												  HistoryType = HistoryType.Mails,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 188,
												  DataType = "YandexMail",
												  DisplayName = "Yandex Mail",
												  IconName = "YandexMail.ico",
												  HistoryType = HistoryType.Mails,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			// This is the one BlackBerry mail record. Its icon comes from AppIcons.MailsIco, the
			// same member used by Recents and Mbox.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 189,
												  DataType = "BlackberryMail",
												  DisplayName = "Blackberry mail",
												  IconName = AppIcons.MailsIco,
												  HistoryType = HistoryType.Mails,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.BlackBerry,
												  AnalysisType = AnalysisType.None
												});
			
			// Apple Mail is registered for Mac here and again as Id 522, which matches this record
			// in every value but Id.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 190,
												  DataType = "AppleMail",
												  DisplayName = "Apple Mail",
												  IconName = "AppleMail.ico",
												  HistoryType = HistoryType.Mails,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Mac,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 191,
												  DataType = "Gmail",
												  DisplayName = "Gmail",
												  IconName = "gmail.ico",
												  HistoryType = HistoryType.Mails,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 192,
												  DataType = "Outlook",
												  DisplayName = "Outlook",
												  IconName = "Outlook.ico",
												  HistoryType = HistoryType.Mails,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 193,
												  DataType = "OutlookExpress",
												  DisplayName = "Outlook Express",
												  IconName = "OutlookExpress.ico",
												  HistoryType = HistoryType.Mails,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 194,
												  DataType = "TheBat",
												  DisplayName = "The Bat!",
												  IconName = "TheBat.ico",
												  HistoryType = HistoryType.Mails,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 195,
												  DataType = "Thunderbird",
												  DisplayName = "Thunderbird",
												  IconName = "Thunderbird.ico",
												  HistoryType = HistoryType.Mails,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			// Ids run without a break from 1 to 196, ending here. The next record is Id 426, so
			// every Id from 197 to 425 returns null from GetAnalyzersById.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 196,
												  DataType = "WindowsLiveMail",
												  DisplayName = "Windows Live Mail",
												  IconName = "WindowsLiveMail.ico",
												  HistoryType = HistoryType.Mails,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			#endregion
			
			#region Recently Used Document
			
			// Jump List is the one record in this region and is filed under RecentlyUsedPrograms.
			// Its icon member, AppIcons.JumplistIco, is shared with the Prefetch record, Id 493.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 426,
												  DataType = "Jumplist",
												  DisplayName = "Jump List",
												  IconName = AppIcons.JumplistIco,
												  HistoryType = HistoryType.RecentlyUsedPrograms,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			#endregion
			
			#region Cloud
			
			// The cloud records (Ids 430 to 435) use HistoryType.FileSharing. The gap from 427 to
			// 429 before this one means those Ids also return null from a lookup.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 430,
												  DataType = "Dropbox",
												  DisplayName = "Dropbox",
												  IconName = "Dropbox.ico",
												  HistoryType = HistoryType.FileSharing,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 431,
												  DataType = "GoogleDrive",
												  DisplayName = "Google Drive",
												  IconName = "GoogleDrive.ico",
												  HistoryType = HistoryType.FileSharing,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			// OneDrive takes the icon file skydrive.ico. Both OneDrive records, Android 432 and
			// Windows 435, use it.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 432,
												  DataType = "OneDrive",
												  DisplayName = "OneDrive",
												  IconName = "skydrive.ico",
												  HistoryType = HistoryType.FileSharing,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
												});
			
			// Dropbox has three records: Android 430, Windows 433 and iOS 537. Google Drive
			// likewise spans Android 431, Windows 434 and Mac 508.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 433,
												  DataType = "Dropbox",
												  DisplayName = "Dropbox",
												  IconName = "Dropbox.ico",
												  HistoryType = HistoryType.FileSharing,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 434,
												  DataType = "GoogleDrive",
												  DisplayName = "Google Drive",
												  IconName = "GoogleDrive.ico",
												  HistoryType = HistoryType.FileSharing,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 435,
												  DataType = "OneDrive",
												  DisplayName = "OneDrive",
												  IconName = "skydrive.ico",
												  HistoryType = HistoryType.FileSharing,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
												});

            #endregion

            #region Maps

            // Google Maps uses HistoryType.GeolocationData. That category is shared only with the
            // iOS Gettaxi record (533) and with the iOS Google Maps record below.
            dataTypesStatic.Add(new DataTypeInfo
            {
                Id = 436,
                DataType = "GoogleMaps",
                DisplayName = "Google Maps",
                IconName = "GeolocationData.ico",
                HistoryType = HistoryType.GeolocationData,
                DataProfile = DataProfileType.None,
                System = OperatingSystems.Android,
                AnalysisType = AnalysisType.None
            });

			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 437,
				DataType = "GoogleMaps",
				DisplayName = "Google Maps",
				IconName = "GeolocationData.ico",
				HistoryType = HistoryType.GeolocationData,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.iOS,
				AnalysisType = AnalysisType.None
			});

			#endregion

			#region Application databases
			#region Android

			// Records from Id 438 to 468 use HistoryType.DatabaseContents. The built-in phone data
			// here uses platform-prefixed keys such as AndroidCalls and AppleCalls, so the key
			// names the platform as well as the data.
			dataTypesStatic.Add(new DataTypeInfo
								 {
									 Id = 438,
									 DataType = "AndroidCalls",
									 DisplayName = "Calls",
									 IconName = AppIcons.CallIco,
									 HistoryType = HistoryType.DatabaseContents,
									 DataProfile = DataProfileType.None,
									 System = OperatingSystems.Android,
									 AnalysisType = AnalysisType.None
								 });
			dataTypesStatic.Add(new DataTypeInfo
								 {
									 Id = 439,
									 DataType = "AndroidCalendar",
									 DisplayName = "Calendar",
									 IconName = AppIcons.CalendarIco,
									 HistoryType = HistoryType.DatabaseContents,
									 DataProfile = DataProfileType.None,
									 System = OperatingSystems.Android,
									 AnalysisType = AnalysisType.None
								 });
			dataTypesStatic.Add(new DataTypeInfo
								 {
									 Id = 440,
									 DataType = "AndroidContacts",
									 DisplayName = "Contacts",
									 IconName = "contact.ico",
									 HistoryType = HistoryType.DatabaseContents,
									 DataProfile = DataProfileType.None,
									 System = OperatingSystems.Android,
									 AnalysisType = AnalysisType.None
								 });
			// The display text InstalledApplications is written without spaces. The Mac record
			// with Id 521 uses the different key InstalledApps with HistoryType.SystemFiles, so
			// the two are not found by the same key or category.
			dataTypesStatic.Add(new DataTypeInfo
								 {
									 Id = 441,
									 DataType = "AndroidInstalledApps",
									 DisplayName = "InstalledApplications",
									 IconName = AppIcons.InstalledApplicationsIco,
									 HistoryType = HistoryType.DatabaseContents,
									 DataProfile = DataProfileType.None,
									 System = OperatingSystems.Android,
									 AnalysisType = AnalysisType.None
								 });
			dataTypesStatic.Add(new DataTypeInfo
								 {
									 Id = 442,
									 DataType = "AndroidSms",
									 DisplayName = "Sms",
									 IconName = AppIcons.SMSIco,
									 HistoryType = HistoryType.DatabaseContents,
									 DataProfile = DataProfileType.None,
									 System = OperatingSystems.Android,
									 AnalysisType = AnalysisType.None
								 });
			#endregion
			#region Apple
			
			// Display text is not unique: Calendar is shown for Android (439), iOS (443) and
			// BlackBerry (450), and only DataType, Id and System separate these records.
			dataTypesStatic.Add(new DataTypeInfo
								 {
									 Id = 443,
									 DataType = "AppleCalendar",
									 DisplayName = "Calendar",
									 IconName = AppIcons.CalendarIco,
									 HistoryType = HistoryType.DatabaseContents,
									 DataProfile = DataProfileType.None,
									 System = OperatingSystems.iOS,
									 AnalysisType = AnalysisType.None
								 });
			dataTypesStatic.Add(new DataTypeInfo
								 {
									 Id = 444,
									 DataType = "AppleCalls",
									 DisplayName = "Calls",
									 IconName = AppIcons.CallIco,
									 HistoryType = HistoryType.DatabaseContents,
									 DataProfile = DataProfileType.None,
									 System = OperatingSystems.iOS,
									 AnalysisType = AnalysisType.None
								 });
			dataTypesStatic.Add(new DataTypeInfo
								 {
									 Id = 445,
									 DataType = "AppleContacts",
									 DisplayName = "Contacts",
									 IconName = "contact.ico",
									 HistoryType = HistoryType.DatabaseContents,
									 DataProfile = DataProfileType.None,
									 System = OperatingSystems.iOS,
									 AnalysisType = AnalysisType.None
								 });
			dataTypesStatic.Add(new DataTypeInfo
								 {
									 Id = 446,
									 DataType = "AppleSms",
									 DisplayName = "Sms",
									 IconName = AppIcons.SMSIco,
									 HistoryType = HistoryType.DatabaseContents,
									 DataProfile = DataProfileType.None,
									 System = OperatingSystems.iOS,
									 AnalysisType = AnalysisType.None
								 });
			dataTypesStatic.Add(new DataTypeInfo
								 {
									 Id = 447,
									 DataType = "AppleVoiceMail",
									 DisplayName = "VoiceMail",
									 IconName = AppIcons.VoiceMailIco,
									 HistoryType = HistoryType.DatabaseContents,
									 DataProfile = DataProfileType.None,
									 System = OperatingSystems.iOS,
									 AnalysisType = AnalysisType.None
								 });
			// Notes is the one record in this Apple region whose key carries no platform prefix.
			// It shares AppIcons.NoteIco with the BlackBerry tasks and the Richnote records.
			dataTypesStatic.Add(new DataTypeInfo
								 {
									 Id = 448,
									 DataType = "Notes",
									 DisplayName = "Notes",
									 IconName = AppIcons.NoteIco,
									 HistoryType = HistoryType.DatabaseContents,
									 DataProfile = DataProfileType.None,
									 System = OperatingSystems.iOS,
									 AnalysisType = AnalysisType.None
								 });
			#endregion
			#region BlackBerry
			// BlackBerry phone data runs from Id 449 to 453. Together with the BlackBerry mail
			// record and the four all-platform records, these are the only records whose System
			// includes OperatingSystems.BlackBerry.
			dataTypesStatic.Add(new DataTypeInfo
								 {
									 Id = 449,
									 DataType = "BlackberryCalls",
									 DisplayName = "Calls",
									 IconName = AppIcons.CallIco,
									 HistoryType = HistoryType.DatabaseContents,
									 DataProfile = DataProfileType.None,
									 System = OperatingSystems.BlackBerry,
									 AnalysisType = AnalysisType.None
								 });
			dataTypesStatic.Add(new DataTypeInfo
								 {
									 Id = 450,
									 DataType = "BlackberryCalendar",
									 DisplayName = "Calendar",
									 IconName = AppIcons.CalendarIco,
									 HistoryType = HistoryType.DatabaseContents,
									 DataProfile = DataProfileType.None,
									 System = OperatingSystems.BlackBerry,
									 AnalysisType = AnalysisType.None
								 });
			// This record shows Contact in the singular, while the Android and Apple contact
			// records show Contacts. The display text is taken as written for each record.
			dataTypesStatic.Add(new DataTypeInfo
								 {
									 Id = 451,
									 DataType = "BlackberryContacts",
									 DisplayName = "Contact",
									 IconName = "contact.ico",
									 HistoryType = HistoryType.DatabaseContents,
									 DataProfile = DataProfileType.None,
									 System = OperatingSystems.BlackBerry,
									 AnalysisType = AnalysisType.None
								 });
			dataTypesStatic.Add(new DataTypeInfo
								 {
									 Id = 452,
									 DataType = "BlackberrySms",
									 DisplayName = "SMS",
									 IconName = AppIcons.SMSIco,
									 HistoryType = HistoryType.DatabaseContents,
									 DataProfile = DataProfileType.None,
									 System = OperatingSystems.BlackBerry,
									 AnalysisType = AnalysisType.None
								 });
			// The key BlackberryTask is singular while its display text is Tasks, and it borrows
			// the note icon member instead of an icon of its own.
			dataTypesStatic.Add(new DataTypeInfo
								 {
									 Id = 453,
									 DataType = "BlackberryTask",
									 DisplayName = "Tasks",
									 IconName = AppIcons.NoteIco,
									 HistoryType = HistoryType.DatabaseContents,
									 DataProfile = DataProfileType.None,
									 System = OperatingSystems.BlackBerry,
									 AnalysisType = AnalysisType.None
								 });
			#endregion
			
			// Qiwi and the records after it stay inside the outer application-database region but
			// follow no platform sub-region. Each of them sets its platform through System.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 454,
									  DataType = "Qiwi",
									  DisplayName = "QIWI Wallet",
									  IconName = "qiwi.ico",
									  HistoryType = HistoryType.DatabaseContents,
									  DataProfile = DataProfileType.None,
									  System = OperatingSystems.Android,
									  AnalysisType = AnalysisType.None
								  });
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 455,
									  DataType = "AnyDo",
									  DisplayName = "Any.do",
									  IconName = "anydo.ico",
									  HistoryType = HistoryType.DatabaseContents,
									  DataProfile = DataProfileType.None,
									  System = OperatingSystems.Android,
									  AnalysisType = AnalysisType.None
								  });
			
			// Evernote has three records under DatabaseContents: Android 456, Mac 506 and iOS 517.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 456,
									  DataType = "Evernote",
									  DisplayName = "Evernote",
									  IconName = "evernote.ico",
									  HistoryType = HistoryType.DatabaseContents,
									  DataProfile = DataProfileType.None,
									  System = OperatingSystems.Android,
									  AnalysisType = AnalysisType.None
								  });
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 457,
									  DataType = "Foursquare",
									  DisplayName = "Foursquare",
									  IconName = "foursquare.ico",
									  HistoryType = HistoryType.DatabaseContents,
									  DataProfile = DataProfileType.None,
									  System = OperatingSystems.Android,
									  AnalysisType = AnalysisType.None
								  });
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 458,
									  DataType = "Instagram",
									  DisplayName = "Instagram",
									  IconName = "instagram.ico",
									  HistoryType = HistoryType.DatabaseContents,
									  DataProfile = DataProfileType.None,
									  System = OperatingSystems.Android,
									  AnalysisType = AnalysisType.None
								  });
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 459,
									  DataType = "LinkedIn",
									  DisplayName = "LinkedIn",
									  IconName = "linkedin.ico",
									  HistoryType = HistoryType.DatabaseContents,
									  DataProfile = DataProfileType.None,
									  System = OperatingSystems.Android,
									  AnalysisType = AnalysisType.None
								  });
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 460,
									  DataType = "Pinterest",
									  DisplayName = "Pinterest",
									  IconName = "pinterest.ico",
									  HistoryType = HistoryType.DatabaseContents,
									  DataProfile = DataProfileType.None,
									  System = OperatingSystems.Android,
									  AnalysisType = AnalysisType.None
								  });
			
			dataTypesStatic.Add(new DataTypeInfo{ Id = 461,
									  DataType = "SinaWeibo",
									  DisplayName = "Sina Weibo",
									  IconName = "sinaweibo.ico",
									  HistoryType = HistoryType.DatabaseContents,
									  DataProfile = DataProfileType.None,
									  System = OperatingSystems.Android,
									  AnalysisType = AnalysisType.None
								  });
			
			// Swarm uses the icon member AppIcons.SwarmCommentIco. A second Android Swarm record,
			// Id 539, matches this one in every value but Id.
			dataTypesStatic.Add(new DataTypeInfo{ Id = 462,
									  DataType = "Swarm",
									  DisplayName = "Swarm",
									  IconName = AppIcons.SwarmCommentIco,
									  HistoryType = HistoryType.DatabaseContents,
									  DataProfile = DataProfileType.None,
									  System = OperatingSystems.Android,
									  AnalysisType = AnalysisType.None
								  });

			dataTypesStatic.Add(new DataTypeInfo {
													Id = 463,
													DataType = "Tinder",
													DisplayName = "Tinder",
													IconName = "tinder.ico",
													HistoryType = HistoryType.DatabaseContents,
													DataProfile = DataProfileType.None,
													System = OperatingSystems.Android,
													AnalysisType = AnalysisType.None
												});

			dataTypesStatic.Add(new DataTypeInfo {
													Id = 464,
													DataType = "Whisper",
													DisplayName = "Whisper",
													IconName = "whisper.ico",
													HistoryType = HistoryType.DatabaseContents,
													DataProfile = DataProfileType.None,
													System = OperatingSystems.Android,
													AnalysisType = AnalysisType.None
			});

			// Zello here is an Android database record, while the Windows record with Id 162 files
			// the same key as a messenger. Filtering by key and category gives different Zello
			// results per platform.
			dataTypesStatic.Add(new DataTypeInfo {
				Id = 465,
				DataType = "Zello",
				DisplayName = "Zello",
				IconName = "zello.ico",
				HistoryType = HistoryType.DatabaseContents,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.Android,
				AnalysisType = AnalysisType.None
			});

			// Tinder, Whisper and Zello are each listed once for Android (463 to 465) and once for
			// iOS (466 to 468), with the same values apart from Id and System.
			dataTypesStatic.Add(new DataTypeInfo{
					Id = 466,
					DataType = "Tinder",
					DisplayName = "Tinder",
					IconName = "tinder.ico",
					HistoryType = HistoryType.DatabaseContents,
					DataProfile = DataProfileType.None,
					System = OperatingSystems.iOS,
					AnalysisType = AnalysisType.None
			});

			dataTypesStatic.Add(new DataTypeInfo {
				Id = 467,
				DataType = "Whisper",
				DisplayName = "Whisper",
				IconName = "whisper.ico",
				HistoryType = HistoryType.DatabaseContents,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.iOS,
				AnalysisType = AnalysisType.None
			});

			dataTypesStatic.Add(new DataTypeInfo {
				Id = 468,
				DataType = "Zello",
				DisplayName = "Zello",
				IconName = "zello.ico",
				HistoryType = HistoryType.DatabaseContents,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.iOS,
				AnalysisType = AnalysisType.None
			});
			#endregion

			#region Files

			// This files region mixes three categories: FileActivity for the transfer programs
			// (469, 470, 472 and 476), RecentlyUsedPrograms for LinkFile (473), and Attachments
			// for the thumbnail caches (474 and 475).
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 469,
				DataType = "Torrent",
				DisplayName = "Torrent files",
				IconName = "torrent.ico",
				HistoryType = HistoryType.FileActivity,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.Windows,
				AnalysisType = AnalysisType.None
			});

			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 470,
				DataType = "EMule",
				DisplayName = "EMule",
				IconName = "emule.ico",
				HistoryType = HistoryType.FileActivity,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.Windows,
				AnalysisType = AnalysisType.None
			});

			// Ids jump from 470 to 472, so GetAnalyzersById(471) returns null.
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 472,
				DataType = "Shareaza",
				DisplayName = "Shareaza",
				IconName = "shareaza.ico",
				HistoryType = HistoryType.FileActivity,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.Windows,
				AnalysisType = AnalysisType.None
			});

			// Link files are filed under RecentlyUsedPrograms although they sit in the Files
			// region, so grouping by HistoryType places them with the Jump List and Prefetch
			// records, not with the file-transfer programs.
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 473,
				DataType = "LinkFile",
				DisplayName = "Link files",
				IconName = "file_link.ico",
				HistoryType = HistoryType.RecentlyUsedPrograms,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.Windows,
				AnalysisType = AnalysisType.None
			});

			// HistoryType.Attachments is used by the two ThumbCache records only: this Android one
			// and the iOS one with Id 475.
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 474,
				DataType = "ThumbCache",
				DisplayName = "Thumbnail",
				IconName = AppIcons.ThumbnailIco,
				HistoryType = HistoryType.Attachments,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.Android,
				AnalysisType = AnalysisType.None
			});

			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 475,
				DataType = "ThumbCache",
				DisplayName = "Thumbnail",
				IconName = AppIcons.ThumbnailIco,
				HistoryType = HistoryType.Attachments,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.iOS,
				AnalysisType = AnalysisType.None
			});

			// Ares Galaxy is the one DataType key in this constructor that contains a space, so
			// code that splits or builds keys on spaces would see two words here.
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 476,
				DataType = "Ares Galaxy",
				DisplayName = "Ares Galaxy",
				IconName = "aresgalaxy.ico",
				HistoryType = HistoryType.FileActivity,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.Windows,
				AnalysisType = AnalysisType.None
			});

			#endregion
			#region Communities
			// The Communities region holds only this iOS Skype record, filed as a messenger, which
			// makes three iOS Skype records together with Ids 70 and 71.
			dataTypesStatic.Add(new DataTypeInfo {Id = 477,
												  DataType = "Skype",
												  DisplayName = "Skype",
												  IconName = "Skype.ico",
												  HistoryType = HistoryType.InstantMessages,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.iOS,
												  AnalysisType = AnalysisType.None
			});

			#endregion

			// Richnote sits outside every region and has an iOS counterpart, Id 534, with the same
			// values. The region markers around it do not change how the record is stored.
			dataTypesStatic.Add(new DataTypeInfo{Id = 478,
												  DataType = "Richnote",
												  DisplayName = "Richnote",
												  IconName = AppIcons.NoteIco,
												  HistoryType = HistoryType.DatabaseContents,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android,
												  AnalysisType = AnalysisType.None
			});
			#region Connections

			// Ids jump from 478 to 480, leaving 479 unused. The connection records are filed under
			// RecentlyUsedPrograms, and the Wi-Fi icon comes from the AppIcons.Wifi member.
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 480,
				DataType = "WifiConnection",
				DisplayName = "Wi-Fi",
				IconName = AppIcons.Wifi,
				HistoryType = HistoryType.RecentlyUsedPrograms,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.iOS,
				AnalysisType = AnalysisType.None
			});


			// IP connection is the one record with the key IpConnection. It is listed for iOS
			// only, so no Android or desktop record uses this key.
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 481,
				DataType = "IpConnection",
				DisplayName = "IP connection",
				IconName = "network.ico",
				HistoryType = HistoryType.RecentlyUsedPrograms,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.iOS,
				AnalysisType = AnalysisType.None
			});

			// WifiConnection has this Android record and the iOS record with Id 480, which differ
			// only by Id and System. The Mac Wi-Fi record (519) uses the different key
			// WifiConfiguration.
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 482,
				DataType = "WifiConnection",
				DisplayName = "Wi-Fi",
				IconName = AppIcons.Wifi,
				HistoryType = HistoryType.RecentlyUsedPrograms,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.Android,
				AnalysisType = AnalysisType.None
			});

			#endregion

			// Ids jump from 482 to 485, so 483 and 484 return null from a lookup. This Windows
			// Jitsi record sits outside the Windows messenger block.
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 485,
				DataType = "Jitsi",
				DisplayName = "Jitsi",
				IconName = "jitsi.ico",
				HistoryType = HistoryType.InstantMessages,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.Windows,
				AnalysisType = AnalysisType.None
			});

			// Pokemon GO has two records, Android 486 and iOS 487, both filed under
			// DatabaseContents.
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 486,
				DataType = "PokemonGo",
				DisplayName = "Pokemon GO",
				IconName = "pokemongo.ico",
				HistoryType = HistoryType.DatabaseContents,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.Android,
				AnalysisType = AnalysisType.None
			});

			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 487,
				DataType = "PokemonGo",
				DisplayName = "Pokemon GO",
				IconName = "pokemongo.ico",
				HistoryType = HistoryType.DatabaseContents,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.iOS,
				AnalysisType = AnalysisType.None
			});

			// Uber on Android is Id 488 here, and on iOS it is Id 536, added much later.
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 488,
				DataType = "Uber",
				DisplayName = "Uber",
				IconName = "uber.ico",
				HistoryType = HistoryType.DatabaseContents,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.Android,
				AnalysisType = AnalysisType.None
			});

			#region Notifications
			// Windows notifications are filed under RecentlyUsedPrograms, with the icon taken from
			// the AppIcons.NotificationIco member.
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 489,
				DataType = "WindowsNotification",
				DisplayName = "Windows Notifications",
				IconName = AppIcons.NotificationIco,
				HistoryType = HistoryType.RecentlyUsedPrograms,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.Windows,
				AnalysisType = AnalysisType.None
			});
			#endregion
			// This is the eighth Windows Icq record. It was added after the notification region
			// rather than with Ids 121 to 129, yet it matches them in every value but Id.
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 490,
				DataType = "Icq",
				DisplayName = "ICQ",
				IconName = "Icq6.ico",
				HistoryType = HistoryType.InstantMessages,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.Windows,
				AnalysisType = AnalysisType.None
			});





			#region Imo
			// IMO uses platform-prefixed keys: AndroidImo here and IPhoneImo for iOS (494). Both
			// show the text IMO and use Imo.ico.
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 491,
				DataType = "AndroidImo",
				DisplayName = "IMO",
				IconName = "Imo.ico",
				HistoryType = HistoryType.InstantMessages,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.Android,
				AnalysisType = AnalysisType.None
			});
            #endregion
            #region Adobe
			// Adobe Flash is filed under InternetHistory for Windows, so grouping by HistoryType
			// places it with the browsers.
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 492,
				DataType = "AdobeFlash",
				DisplayName = "Adobe Flash",
				IconName = "flash.ico",
				HistoryType = HistoryType.InternetHistory,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.Windows,
				AnalysisType = AnalysisType.None
			});
            #endregion
            #region PrefetchFile
			// Prefetch files share AppIcons.JumplistIco and the RecentlyUsedPrograms category with
			// the Jump List record, Id 426.
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 493,
				DataType = "PrefetchFile",
				DisplayName = "Prefetch Files",
				IconName = AppIcons.JumplistIco,
				HistoryType = HistoryType.RecentlyUsedPrograms,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.Windows,
				AnalysisType = AnalysisType.None
			});
            #endregion
            #region IPhoneImo
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 494,
				DataType = "IPhoneImo",
				DisplayName = "IMO",
				IconName = "Imo.ico",
				HistoryType = HistoryType.InstantMessages,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.iOS,
				AnalysisType = AnalysisType.None
			});
            #endregion
            #region Mbox
			// Unlike single-platform records, System here holds the bitwise OR of all six
			// OperatingSystems values used in this constructor. One record therefore covers every
			// platform, and any code that matches records by platform has to allow for a combined
			// value. The later records 526, 528 and 532 use the same combination.
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 495,
				DataType = "Mbox",
				DisplayName = "Mbox",
				IconName = AppIcons.MailsIco,
				HistoryType = HistoryType.Mails,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.Android | OperatingSystems.iOS | OperatingSystems.BlackBerry | OperatingSystems.Linux | OperatingSystems.Mac | OperatingSystems.Windows,
				AnalysisType = AnalysisType.None
			});
            #endregion
			// The Android HeyTell record uses the key AndroidHeyTell, while the iOS record with Id
			// 56 uses HeyTell, so the two platforms' records do not share a key.
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 496,
				DataType = "AndroidHeyTell",
				DisplayName = "HeyTell",
				IconName = "heytell.ico",
				HistoryType = HistoryType.InstantMessages,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.Android,
				AnalysisType = AnalysisType.None
			});
            #region Dolphin
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 497,
				DataType = "Dolphin",
				DisplayName = "Dolphin",
				IconName = "dolphin.ico",
				HistoryType = HistoryType.InternetHistory,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.iOS,
				AnalysisType = AnalysisType.None
			});
            #endregion
            #region Firefox
			// Firefox on iOS is Id 498. Its icon file name is written in lower case, while the
			// other Firefox records use Firefox.ico; IconName is stored exactly as written.
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 498,
				DataType = "Firefox",
				DisplayName = "Firefox",
				IconName = "firefox.ico",
				HistoryType = HistoryType.InternetHistory,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.iOS,
				AnalysisType = AnalysisType.None
			});
            #endregion
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 499,
				DataType = "Paltalk",
				DisplayName = "Paltalk",
				IconName = "paltalk.ico",
				HistoryType = HistoryType.InstantMessages,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.Android,
				AnalysisType = AnalysisType.None
			});
            #region Maxthon
			// Maxthon and Mercury, which follows, are added here as iOS browsers (500 and 501) to
			// match the Android browser records 169 and 170.
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 500,
				DataType = "Maxthon",
				DisplayName = "Maxthon",
				IconName = "maxthon.ico",
				HistoryType = HistoryType.InternetHistory,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.iOS,
				AnalysisType = AnalysisType.None
			});
            #endregion
            #region Mercury
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 501,
				DataType = "Mercury",
				DisplayName = "Mercury",
				IconName = "mercurybrowser.ico",
				HistoryType = HistoryType.InternetHistory,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.iOS,
				AnalysisType = AnalysisType.None
			});
            #endregion
            #region Opera
			// The iOS Opera record also writes its icon file name in lower case, while the Android
			// and Windows Opera records use Opera.ico.
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 502,
				DataType = "Opera",
				DisplayName = "Opera",
				IconName = "opera.ico",
				HistoryType = HistoryType.InternetHistory,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.iOS,
				AnalysisType = AnalysisType.None
			});
            #endregion
			// Gigatribe has two Windows records with different categories: FileActivity here (503)
			// and InstantMessages next (504). Each is meant to be found by its own Id or category,
			// not by key alone.
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 503,
				DataType = "Gigatribe",
				DisplayName = "Gigatribe",
				IconName = "gigatribe.ico",
				HistoryType = HistoryType.FileActivity,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.Windows,
				AnalysisType = AnalysisType.None
			});
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 504,
				DataType = "Gigatribe",
				DisplayName = "Gigatribe",
				IconName = "gigatribe.ico",
				HistoryType = HistoryType.InstantMessages,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.Windows,
				AnalysisType = AnalysisType.None
			});
			// Ids jump from 504 to 506, so GetAnalyzersById(505) returns null. This Mac Evernote
			// record is the second of three Evernote records.
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 506,
				DataType = "Evernote",
				DisplayName = "Evernote",
				IconName = "evernote.ico",
				HistoryType = HistoryType.DatabaseContents,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.Mac,
				AnalysisType = AnalysisType.None
			});
            #region MacContacts
			// MacContacts is the Mac counterpart of the platform-prefixed contact keys used for
			// Android and Apple, with the same Contacts display text and contact.ico icon.
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 507,
				DataType = "MacContacts",
				DisplayName = "Contacts",
				IconName = "contact.ico",
				HistoryType = HistoryType.DatabaseContents,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.Mac,
				AnalysisType = AnalysisType.None
			});
            #endregion
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 508,
				DataType = "GoogleDrive",
				DisplayName = "Google Drive",
				IconName = "GoogleDrive.ico",
				HistoryType = HistoryType.FileSharing,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.Mac,
				AnalysisType = AnalysisType.None
			});
            #region Vipole
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 509,
				DataType = "Vipole",
				DisplayName = "Vipole",
				IconName = "vipole.ico",
				HistoryType = HistoryType.InstantMessages,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.iOS,
				AnalysisType = AnalysisType.None
			});
            #endregion
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 510,
				DataType = "AnyDo",
				DisplayName = "Any.do",
				IconName = "anydo.ico",
				HistoryType = HistoryType.DatabaseContents,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.iOS,
				AnalysisType = AnalysisType.None
			});
			// Zalo is filed under DatabaseContents for Android only, so it is grouped with the
			// application databases rather than the messengers.
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 511,
				DataType = "Zalo",
				DisplayName = "Zalo",
				IconName = "zalo.ico",
				HistoryType = HistoryType.DatabaseContents,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.Android,
				AnalysisType = AnalysisType.None
			});
            #region MailRu
			// Mail.ru Mail gets its iOS record here, matching the Android record with Id 186 in
			// key, text, icon and category.
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 512,
				DataType = "MailRu",
				DisplayName = "Mail.ru Mail",
				IconName = "MailRuMail.ico",
				HistoryType = HistoryType.Mails,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.iOS,
				AnalysisType = AnalysisType.None
			});
            #endregion
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 513,
				DataType = "Growlr",
				DisplayName = "Growlr",
				IconName = "growlr.ico",
				HistoryType = HistoryType.InstantMessages,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.iOS,
				AnalysisType = AnalysisType.None
			});
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 514,
				DataType = "Tumblr",
				DisplayName = "Tumblr",
				IconName = "Tumblr.ico",
				HistoryType = HistoryType.InstantMessages,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.iOS,
				AnalysisType = AnalysisType.None
			});
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 515,
				DataType = "Textie",
				DisplayName = "Textie",
				IconName = "textie.ico",
				HistoryType = HistoryType.InstantMessages,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.iOS,
				AnalysisType = AnalysisType.None
			});
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 516,
				DataType = "TextPlus",
				DisplayName = "Text Plus",
				IconName = "textplus.ico",
				HistoryType = HistoryType.InstantMessages,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.iOS,
				AnalysisType = AnalysisType.None
			});
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 517,
				DataType = "Evernote",
				DisplayName = "Evernote",
				IconName = "evernote.ico",
				HistoryType = HistoryType.DatabaseContents,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.iOS,
				AnalysisType = AnalysisType.None
			});
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 518,
				DataType = "Twitter",
				DisplayName = "Twitter",
				IconName = "twitter.ico",
				HistoryType = HistoryType.InstantMessages,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.iOS,
				AnalysisType = AnalysisType.None
			});
            #region WifiConfiguration
			// Mac system configuration records (Ids 519 to 521) use HistoryType.SystemFiles. No
			// other records in the catalogue use that category.
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 519,
				DataType = "WifiConfiguration",
				DisplayName = "Wi-Fi",
				IconName = AppIcons.Wifi,
				HistoryType = HistoryType.SystemFiles,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.Mac,
				AnalysisType = AnalysisType.None
			});
            #endregion
			// The Bluetooth record takes its icon from the AppIcons.Bluetooth member and shares
			// the SystemFiles category with the Mac Wi-Fi and installed-application records.
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 520,
				DataType = "BluetoothConfiguration",
				DisplayName = "Bluetooth",
				IconName = AppIcons.Bluetooth,
				HistoryType = HistoryType.SystemFiles,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.Mac,
				AnalysisType = AnalysisType.None
			});
            #region InstalledApps
			// The key InstalledApps differs from AndroidInstalledApps (441), and this Mac record
			// is filed as SystemFiles, not DatabaseContents.
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 521,
				DataType = "InstalledApps",
				DisplayName = "Installed applications",
				IconName = AppIcons.InstalledApplicationsIco,
				HistoryType = HistoryType.SystemFiles,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.Mac,
				AnalysisType = AnalysisType.None
			});
            #endregion
            #region AppleMail
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 522,
				DataType = "AppleMail",
				DisplayName = "Apple Mail",
				IconName = "AppleMail.ico",
				HistoryType = HistoryType.Mails,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.Mac,
				AnalysisType = AnalysisType.None
			});
            #endregion
            #region Chrome
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 523,
				DataType = "Chrome",
				DisplayName = "Chrome",
				IconName = "Chrome.ico",
				HistoryType = HistoryType.InternetHistory,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.Mac,
				AnalysisType = AnalysisType.None
			});
            #endregion
            #region Firefox
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 524,
				DataType = "Firefox",
				DisplayName = "Firefox",
				IconName = "Firefox.ico",
				HistoryType = HistoryType.InternetHistory,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.Mac,
				AnalysisType = AnalysisType.None
			});
            #endregion
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 525,
				DataType = "Slack",
				DisplayName = "Slack",
				IconName = "slack.ico",
				HistoryType = HistoryType.InstantMessages,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.Android,
				AnalysisType = AnalysisType.None
			});
			// Bitcoin Core Wallet uses the all-platform System combination and bitcoinicon.ico.
			// The Android-only records 530 and 531 reuse that icon.
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 526,
				DataType = "BitcoinCoreWallet",
				DisplayName = "Bitcoin Core Wallet",
				IconName = "bitcoinicon.ico",
				HistoryType = HistoryType.DatabaseContents,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.Android | OperatingSystems.iOS | OperatingSystems.BlackBerry | OperatingSystems.Linux | OperatingSystems.Mac | OperatingSystems.Windows,
				AnalysisType = AnalysisType.None
			});
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 527,
				DataType = "YouMagic",
				DisplayName = "YouMagic",
				IconName = "youmagic.ico",
				HistoryType = HistoryType.InstantMessages,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.Android,
				AnalysisType = AnalysisType.None
			});

			// Bitcoin Armory Wallet is the third record that combines every platform value in
			// System.
			dataTypesStatic.Add(new DataTypeInfo { Id = 528,
												  DataType = "BitcoinArmoryWallet",
												  DisplayName = "Bitcoin Armory Wallet",
												  IconName = "bitcoinarmory.ico",
												  HistoryType = HistoryType.DatabaseContents,
												  DataProfile = DataProfileType.None,
												  System = OperatingSystems.Android | OperatingSystems.iOS | OperatingSystems.BlackBerry | OperatingSystems.Linux | OperatingSystems.Mac | OperatingSystems.Windows,
												  AnalysisType = AnalysisType.None
			});
            #region Gettaxi
			// Gettaxi on Android is filed under DatabaseContents, while its iOS record (533) uses
			// GeolocationData. The same key therefore lands in different categories depending on
			// the platform.
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 529,
				DataType = "Gettaxi",
				DisplayName = "Gettaxi",
				IconName = "gettaxi.ico",
				HistoryType = HistoryType.DatabaseContents,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.Android,
				AnalysisType = AnalysisType.None
			});
            #endregion
			// This Android wallet shares bitcoinicon.ico with Ids 526 and 531, so the icon alone
			// does not identify which wallet a record describes.
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 530,
				DataType = "AndroidBitcoinWallet",
				DisplayName ="Android Bitcoin Wallet",
				IconName = "bitcoinicon.ico",
				HistoryType = HistoryType.DatabaseContents,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.Android,
				AnalysisType = AnalysisType.None
			});
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 531,
				DataType = "AndroidBitcoinComWallet",
				DisplayName = "Android Bitcoin.Com Wallet",
				IconName = "bitcoinicon.ico",
				HistoryType = HistoryType.DatabaseContents,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.Android,
				AnalysisType = AnalysisType.None
			});
			// Jaxx is the one record filed under HistoryType.CloudCommerce and the fourth with the
			// all-platform System combination.
			dataTypesStatic.Add(new DataTypeInfo {
				Id = 532,
				DataType = "Jaxx",
				DisplayName = "Jaxx",
				IconName = "jaxx.ico",
				HistoryType = HistoryType.CloudCommerce,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.Android | OperatingSystems.iOS | OperatingSystems.BlackBerry | OperatingSystems.Linux | OperatingSystems.Mac | OperatingSystems.Windows,
				AnalysisType = AnalysisType.None
			});
            #region Gettaxi
			// This iOS Gettaxi record is filed under GeolocationData, unlike the Android record
			// with Id 529.
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 533,
				DataType = "Gettaxi",
				DisplayName = "Gettaxi",
				IconName = "gettaxi.ico",
				HistoryType = HistoryType.GeolocationData,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.iOS,
				AnalysisType = AnalysisType.None
			});
			#endregion
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 534,
				DataType = "Richnote",
				DisplayName = "Richnote",
				IconName = AppIcons.NoteIco,
				HistoryType = HistoryType.DatabaseContents,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.iOS,
				AnalysisType = AnalysisType.None
			});
			// Ids jump from 534 to 536, so GetAnalyzersById(535) returns null. This record pairs
			// with the Android Uber record, Id 488.
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 536,
				DataType = "Uber",
				DisplayName = "Uber",
				IconName = "uber.ico",
				HistoryType = HistoryType.DatabaseContents,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.iOS,
				AnalysisType = AnalysisType.None
			});
            #region Dropbox
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 537,
				DataType = "Dropbox",
				DisplayName = "Dropbox",
				IconName = "Dropbox.ico",
				HistoryType = HistoryType.FileSharing,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.iOS,
				AnalysisType = AnalysisType.None
			});
            #endregion
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 538,
				DataType = "LiveMe",
				DisplayName = "LiveMe",
				IconName = "liveme.ico",
				HistoryType = HistoryType.InstantMessages,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.iOS,
				AnalysisType = AnalysisType.None
			});
			// This Android Swarm record matches Id 462 in every value but Id, so
			// GetSupportedDataTypes lists two Android Swarm entries.
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 539,
				DataType = "Swarm",
				DisplayName = "Swarm",
				IconName = AppIcons.SwarmCommentIco,
				HistoryType = HistoryType.DatabaseContents,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.Android,
				AnalysisType = AnalysisType.None
			});
			#region YahooMail
			// Id 540 is the highest Id and the last record added, so a lookup for it scans the
			// entire collection before finding it. Its category differs from the Android YahooMail
			// record's, as noted above.
			dataTypesStatic.Add(new DataTypeInfo
			{
				Id = 540,
				DataType = "YahooMail",
				DisplayName =  "Yahoo! Mail",
				IconName = "Yahoo.ico",
				HistoryType = HistoryType.DatabaseContents,
				DataProfile = DataProfileType.None,
				System = OperatingSystems.iOS,
				AnalysisType = AnalysisType.None
			});
			#endregion
			// The ReadOnlyCollection wraps the local list, and the wrapper is stored in the static
			// readonly field. The field cannot be reassigned outside a constructor, and the
			// wrapper exposes no way to add, remove or replace records, so the catalogue keeps its
			// 300 records in this order for the life of the application.
			dataTypes= new ReadOnlyCollection<DataTypeInfo>(dataTypesStatic);
		}
		/// <summary>
		///     Gets the list of supported data types.
		/// </summary>
		/// <returns>List of supported data types.</returns>
		public static ReadOnlyCollection<DataTypeInfo> GetSupportedDataTypes()
        {
            // Returns the same collection instance on every call, with records in the order they
            // were added. Callers receive the shared DataTypeInfo objects themselves, not copies,
            // so all callers see the same instances. GetAnalyzersById reads the catalogue through
            // this method rather than the field.
            return dataTypes;
        }

		/// <summary>
		///     Gets data types by their identifiers.
		/// </summary>
		/// <param name="ids">Identifiers of data types.</param>
		/// <returns>List of data types.</returns>
		public static IList<DataTypeInfo> GetAnalyzersByIds(IList<int> ids)
        {
            // A null argument gives a new empty list rather than null or an exception, so callers
            // can iterate the result without checking for null.
            if (ids == null)
            {
                return new List<DataTypeInfo>();
            }
            
            // Each call returns a new List owned by the caller, who may change it without
            // affecting the catalogue. Its order follows the order of the input ids, not Id order:
            // for ids {62, 21} the iOS Line record comes before the Android one.
            IList<DataTypeInfo> res = new List<DataTypeInfo>();
            
            // Each id is resolved separately with its own linear scan, so the cost grows with the
            // number of ids times the catalogue size. Repeated ids are kept: for ids {3, 0, 57, 3}
            // the loop finds Bbm for 3, null for 0 (not positive), null for 57 (no record) and Bbm
            // again, so the result holds the same object twice.
            foreach (var id in ids)
            {
                var type = GetAnalyzersById(id);
                
                // Ids that match nothing are dropped without an error, so the result can be
                // shorter than the input. The caller can find which ids failed only by comparing
                // the returned Id values with the ones it asked for.
                if (type!=null)
                {
                    res.Add(type);
                }
            }
            
            return res;
        }

		/// <summary>
		///     Gets the data type by id.
		/// </summary>
		/// <param name="id">Identifier of data type.</param>
		/// <returns>Data type.</returns>
		public static DataTypeInfo GetAnalyzersById(int id)
        {
            // Ids below 1 return null at once without a scan, since the smallest Id in the
            // catalogue is 1. For an id of 0 or -5 the caller gets the same null that an unused
            // positive Id such as 57 produces, so null covers both cases.
            if (id <= 0)
            {
                return null;
            }

            // Scans the records in the order they were added and stops at the first whose Id
            // equals the argument; since every Id is distinct, that first match is the only one.
            // An Id above 540, or one in a gap (57, 161, 197 to 425, 427 to 429, 471, 479, 483,
            // 484, 505, 535), checks all 300 records and gets null from FirstOrDefault. Adding a
            // record with an Id already in use would leave the later record unreachable here.
            return GetSupportedDataTypes().FirstOrDefault(a => a.Id == id);
        }
    }
}
