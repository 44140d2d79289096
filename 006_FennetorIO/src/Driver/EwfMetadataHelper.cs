/*
 * Rewrites the numeric values of five EWF metadata fields into enum member names, in place in the
 * given dictionary. A field changes only if its key exists, its value parses as an Int32 and the
 * number passes a check; otherwise it is left as it was. Compression level, media type and format
 * must be defined members per Enum.IsDefined. The two flag fields go through IsValid instead,
 * which accepts any value whose ToString yields member names.
 */
using System;
using System.Collections.Generic;

namespace Fennetor.IO.Driver
{
    public static class EwfMetadataHelper
    {
        private const string CompressionLevelFieldName = "CompressionLevel";
        private const string CompressionFlagFieldName = "CompressionFlag";
        
        private const string MediaTypeFieldName = "MediaType";
        private const string MediaFlagFieldName = "MediaFlag";
        
        private const string FormatFieldName = "Format";

        public static void ProcessMetadata(Dictionary<string, string> metadata)
        {
            // Reused by every check; each TryParse overwrites it.
            int flag_value;
            if (metadata.ContainsKey(CompressionLevelFieldName) &&
                Int32.TryParse(metadata[CompressionLevelFieldName], out flag_value) &&
                Enum.IsDefined(typeof(EwfCompressionLevel), flag_value))
            {
                metadata[CompressionLevelFieldName] = ((EwfCompressionLevel) flag_value).ToString();
            }

            if (metadata.ContainsKey(CompressionFlagFieldName) &&
                Int32.TryParse(metadata[CompressionFlagFieldName], out flag_value) &&
                IsValid((EwfCompressionFlag) flag_value))
            {
                metadata[CompressionFlagFieldName] = ((EwfCompressionFlag) flag_value).ToString();
            }

            if (metadata.ContainsKey(MediaTypeFieldName) &&
                Int32.TryParse(metadata[MediaTypeFieldName], out flag_value) &&
                Enum.IsDefined(typeof(EwfMediaType), flag_value))
            {
                metadata[MediaTypeFieldName] = ((EwfMediaType) flag_value).ToString();
            }

            if (metadata.ContainsKey(MediaFlagFieldName) &&
                Int32.TryParse(metadata[MediaFlagFieldName], out flag_value) &&
                IsValid((EwfMediaFlags) flag_value))
            {
                metadata[MediaFlagFieldName] = ((EwfMediaFlags) flag_value).ToString();
            }
            
            if (metadata.ContainsKey(FormatFieldName) &&
                Int32.TryParse(metadata[FormatFieldName], out flag_value) &&
                Enum.IsDefined(typeof(EwfFormat), flag_value))
            {
                metadata[FormatFieldName] = ((EwfFormat) flag_value).ToString();
            }
            
        }

        /// <summary>
        /// Enum ToString returns the bare number when a value has no name form, so a first
        /// character that is a digit or '-' marks an unknown value. If 64 has no name, ToString
        /// gives "64" and this returns false; a named value starts with a letter and returns true.
        /// </summary>
        public static bool IsValid<TEnum>(this TEnum enumValue) where TEnum : struct
        {
            char c = enumValue.ToString()[0];
            return (c < '0' || c > '9') && c != '-';
        }
    }
}
