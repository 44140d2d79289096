/*
 * Chooses the UI culture for the current thread and localizes detector names. A language picked by
 * the installer is read from the product's registry key once, deleted, mapped from its LCID to a
 * culture and stored into AnalysisSettings.Language. When none is pending, the culture comes from
 * AnalysisSettings.Language, so both paths agree on the same culture. Detection result lists are
 * split on commas, and each known detector name is replaced by its localized term.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using EvidenceCenter.Properties;

namespace EvidenceCenter.Helpers
{
    // Handles GUI localization.
    // Provides ways to set/restore current UI culture.
    internal sealed class LocalizationHelper
    {
        /// <summary>
        /// Serializes the read-then-delete of the registry value, so that of two concurrent callers
        /// only one sees the pending installer language.
        /// </summary>
        private static readonly object readInstallerLanguageLock = new object();

        public static void SetThreadCulture()
        {
            // The installer's choice wins once; in later calls, with no value pending, the setting
            // it wrote drives CurrentCulture.
            Thread.CurrentThread.CurrentUICulture = ReadInstallerSelectedLanguage() ?? CurrentCulture();
        }

        static CultureInfo ReadInstallerSelectedLanguage()
        {
            // Without BrandManager there is no product key to read, so the culture comes from the
            // saved language setting.
            if (Program.BrandManager == null) return null;
            lock (readInstallerLanguageLock)
            {
                try
                {
                    // Opened writable because the value is deleted after reading; a missing key
                    // means nothing is pending.
                    using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(Program.BrandManager.ProductKey, true))
                    {
                        if (key == null)
                            return null;

                        string installerLanguage = (string)key.GetValue("Installer Language", string.Empty);
                        if (!string.IsNullOrEmpty(installerLanguage))
                        {
                            // Deleted before parsing, so even an unparsable value is consumed here
                            // and ignored on every later call.
                            key.DeleteValue("Installer Language");
                            return CultureInfoFromLocalId(installerLanguage);
                        }
                    }
                }
                catch
                {
                    // Ignore. Do not use logging here because it may lead to 
                    // deadlock between configuration file lock and logger lock
                    return null;
                }
            }
            return null;
        }

        private static CultureInfo CultureInfoFromLocalId(string installerLanguage)
        {
            int lcid;
            // The value is a decimal LCID: "1031" parses to 0x0407 and yields de-DE with Language
            // set to "German"; text that is not a decimal integer returns null.
            if (!int.TryParse(installerLanguage, out lcid))
                return null;
            string langCode;
            switch (lcid)
            {
                case 0x0405: // Czech
                    langCode = "cs-CZ";
                    AnalysisSettings.Language = "Czech";
                    break;
                case 0x0407: // German
                    langCode = "de-DE";
                    AnalysisSettings.Language = "German";
                    break;
                case 0x0416: // Portuguese
                    langCode = "pt-BR";
                    AnalysisSettings.Language = "Portuguese";
                    break;
                case 0x0419: // Russian
                    langCode = "ru-RU";
                    AnalysisSettings.Language = "Russian";
                    break;
                case 0x041F: // Turkish
                    langCode = "tr-TR";
                    AnalysisSettings.Language = "Turkish";
                    break;
                case 0x0804: // Simplified Chinese
                    langCode = "zh-CN";
                    AnalysisSettings.Language = "Chinese";
                    break;
                // Any other numeric LCID falls back to en-US and sets the setting to English.
                default:
                    langCode = "en-US";
                    AnalysisSettings.Language = "English";
                    break;
            }
            return new CultureInfo(langCode);
        }

        // Returns current culture info.
        public static CultureInfo CurrentCulture()
        {
            string langCode;
            // Names must match exactly; null or unknown values, including "English", map to en-US.
            switch (AnalysisSettings.Language)
            {
                case "Chinese":
                    langCode = "zh-CN";
                    break;
                case "Czech":
                    langCode = "cs-CZ";
                    break;
                case "German":
                    langCode = "de-DE";
                    break;
                case "Portuguese":
                    langCode = "pt-BR";
                    break;
                case "Russian":
                    langCode = "ru-RU";
                    break;
                case "Turkish":
                    langCode = "tr-TR";
                    break;
                default:
                    langCode = "en-US";
                    break;
            }
            return new CultureInfo(langCode);
        }

        public static string GetDetectionResults(string detectionResults)
        {
            if (string.IsNullOrEmpty(detectionResults))
            {
                return string.Empty;
            }
            // Empty pieces are dropped and the rest trimmed: "face, porn,,custom" becomes the
            // localized Face and Porn terms followed by "custom", joined with ", ".
            var results = detectionResults.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(r => GetLocalDetectorName(r.Trim()));
            return string.Join(", ", results.ToArray());
        }

        private static string GetLocalDetectorName(string detector)
        {
            // Lower-casing makes the match case-insensitive; unknown detector names are returned
            // trimmed but otherwise unchanged.
            switch (detector.ToLower())
            {
                case "face":
                    return Terms.Face;
                case "forgery":
                    return Terms.Forgery;
                case "porn":
                    return Terms.Porn;
                case "text":
                    return Terms.Text;
                default:
                    return detector;
            }
        }
    }
}
