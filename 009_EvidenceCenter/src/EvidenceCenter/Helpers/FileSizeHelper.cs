using System.Globalization;

namespace EvidenceCenter.Helpers
{
    /// <summary>
    /// Formats byte counts for display, e.g. "1.5 GB".
    /// </summary>
    internal static class FileSizeHelper
    {
        private static readonly string[] units = { "bytes", "KB", "MB", "GB", "TB", "PB" };

        public static string FormatSizeValue(long sizeBytes)
        {
            double value = sizeBytes;
            int unit = 0;
            // Stops at PB, so larger sizes stay in PB. Example: 1536 gives "1.5 KB". Byte counts
            // show no decimals.
            while (value >= 1024 && unit < units.Length - 1)
            {
                value /= 1024;
                unit++;
            }
            return value.ToString(unit == 0 ? "0" : "0.##", CultureInfo.CurrentCulture) + " " + units[unit];
        }
    }
}
