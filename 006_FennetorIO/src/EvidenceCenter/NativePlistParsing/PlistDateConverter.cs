using System;

namespace EvidenceCenter.NativePlistParsing
{
    /// <summary>
    /// Converts Apple (Core Foundation) time stamps: seconds since 2001-01-01 00:00:00 UTC.
    /// </summary>
    internal static class PlistDateConverter
    {
        private static readonly DateTime AppleEpoch = new DateTime(2001, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// UTC date of the time stamp, like the dates of XML plists.
        /// </summary>
        public static DateTime ConvertFromAppleTimeStamp(double seconds)
        {
            return AppleEpoch.AddSeconds(seconds);
        }
    }
}
