/*
 * Holds fixed text labels for artifact categories and the applications they come from, as
 * compile-time string constants with no state or methods.
 */
using System.Collections.Generic;

namespace Fennetor.Api.Stubs
{
    /// <summary>
    /// Having no access modifier makes the class internal to its assembly, and being static means
    /// it is never instantiated.
    /// </summary>
    static class Terms
    {
        /// <summary>
        /// Each const value is copied into the reading code at compile time, so a changed label
        /// appears only where that code is rebuilt.
        /// </summary>
        public const string DefaultBrowserApp = "Android browser";
        public const string DefaultMailApp = "Android mail";

        public const string Mails = "Blackberry mail";

        public const string JumpList = "Jump List";
        public const string Calls = "Calls" ;
        public const string Calendar = "Calendar";
        /// <summary>
        /// The text is singular even though the member name is plural, so any comparison against it
        /// must use "Contact".
        /// </summary>
        public const string Contacts = "Contact" ;
        public const string InstalledApplications = "Installed applications";
        public const string Sms = "SMS" ;
        public const string GoogleMaps = "Google maps";
        public const string VoiceMail = "Voice mail" ;
        public const string Notes = "Notes" ;
        public const string Tasks = "Tasks";
        public const string TorrentFiles = "Torrent files";
        public const string EMule = "Emule";
        public const string Shareaza = "Shareaza";
        public const string Gigatribe = "Gigatribe";
        public const string LinkFiles = "Link files";
        public const string Thumbnail = "Thumbnails";
        public const string AresGalaxy = "Ares Galaxy";
        public const string Wifi = "Wi-Fi";
        public const string IpConnection = "Ip connections";
        public const string WindowsNotifications = "Windows Notifications";
        public const string PrefetchFiles = "Prefetch Files";
    }
}
