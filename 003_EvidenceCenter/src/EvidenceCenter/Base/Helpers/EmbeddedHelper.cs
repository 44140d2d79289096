/*
 * Decides whether the process runs in embedded mode, from an exact --embedded argument or an
 * EnableEmbeddedMode call. In that mode it loads a ProcessConfiguration from the XML file named by
 * --config.
 */
using System.IO;
using System.Xml.Serialization;
using Fennetor.Api;

namespace EvidenceCenter.Base.Helpers
{
    public static class EmbeddedHelper
    {
        #region private
        private enum EmbeddedType
        {
            NotInit,
            Common,
            Embedded
        }

        /// <summary>
        /// Stays NotInit until first read; the EmbeddedMode getter then caches the command-line
        /// answer, and EnableEmbeddedMode overrides it at any time.
        /// </summary>
        private static EmbeddedType embeddedMode = EmbeddedType.NotInit;
        #endregion

        public static void EnableEmbeddedMode()
        {
            embeddedMode = EmbeddedType.Embedded;
        }

        public static bool EmbeddedMode
        {
            get
            {
                if (embeddedMode == EmbeddedType.NotInit)
                    embeddedMode = CommandLineHelper.HasParameter(EmbeddedModeMarker) ? EmbeddedType.Embedded : EmbeddedType.Common;
                return embeddedMode == EmbeddedType.Embedded;
            }
        }

        public const string EmbeddedModeMarker = "--embedded";

        /// <summary>
        /// Returns null when not embedded, when --config gives no value or names no existing file,
        /// or when reading or deserializing the file throws.
        /// </summary>
        public static ProcessConfiguration GetEmbeddedConfig()
        {
            if (!EmbeddedMode)
                return null;

            string configPath = CommandLineHelper.GetParameterValue("--config");
            if (string.IsNullOrEmpty(configPath) || !File.Exists(configPath))
                return null;

            try
            {
                var serializer = new XmlSerializer(typeof(ProcessConfiguration));
                using (TextReader reader = new StreamReader(configPath))
                {
                    return serializer.Deserialize(reader) as ProcessConfiguration;
                }
            }
            catch
            {
                return null;
            }
        }
    }
}
