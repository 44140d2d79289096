/*
 * Holds the product, edition, contact and help-file strings shared across the application as
 * compile-time constants, plus two read-only properties and IsAdf. Values marked const are copied
 * into each use site when compiled, so a change takes effect only where callers are rebuilt.
 * CompanyName and ProductEditionPartnerAdfGui are properties and are read at run time.
 */
#region Usings

using System;
using EvidenceCenter.Properties;

#endregion

internal static class Constants
{
        public const string FennetorCompanyName = "Fennetor";
        public const string CompanySupportMail = "support@vendor.example";

        public const string CompanySite = "http://vendor.example";

        /// <summary>
        /// ProductNameEvidenceCenter and ProductNameAcquisitionTool hold the same string, so
        /// comparing a value against both can't tell the two apart.
        /// </summary>
        public const string ProductNameEvidenceCenter = "Acquisition Tool";
        public const string ProductNameAcquisitionTool = "Acquisition Tool";

        public static string CompanyName
        {
                get { return FennetorCompanyName; }
        }

        public const string ProductEditionUltimate = "Ultimate";
        public const string ProductEditionProfessional = "Professional";
        public const string ProductEditionChatAndSocialAnalyzer = "Chat and Social Analyzer";
        /// <summary>
        /// Members marked Obsolete still compile, but each use raises a compiler warning that
        /// quotes the replacement named in the attribute.
        /// </summary>
        [Obsolete("Use ProductEditionChatAndSocialAnalyzer instead")]
        public const string ProductEditionImAnalyzer = "IM Analyzer";
        public const string ProductEditionChatAnalyzer = "Chat Analyzer";
        public const string ProductEditionReader = "Reader";
        public const string ProductEditionTrial = "Trial";

        public static string ProductEditionPartnerAdfGui
        {
                get { return "Powered by Fennetor"; }
        }

        [Obsolete("Use ProductEditionProfessional instead")]
        public const string ProductNameEvidenceCenterOld = "Evidence Center";
        [Obsolete("Use ProductEditionImAnalyzer instead")]
        public const string ProductNameImAnalyzerOld = "Forensic IM Analyzer";
        [Obsolete("Use ProductEditionUltimate instead")]
        public const string ProductNameStudioOld = "Forensic Studio Ultimate";
        [Obsolete("Use ProductEditionReader instead")]
        public const string ProductNameEvidenceReaderOld = "Evidence Reader";
        [Obsolete("Use ProductEditionChatAnalyzer instead")]
        public const string ProductNameChatAnalyzerOld = "Chat Analyzer";
        [Obsolete("Use ProductEditionChatAndSocialAnalyzer instead")]
        public const string ProductNameChatAndSocialAnalyzerOld = "Chat and Social Analyzer";

        public const string EmbeddedMode = "Embedded";

        public const string ProductPurchasePage = "/purchase";

        public const string HelpFileName = "Evidence Center Help.pdf";

        /// <summary>
        /// Returns false on every call and reads no state.
        /// </summary>
        public static bool IsAdf()
        {
            return false;
        }
}
