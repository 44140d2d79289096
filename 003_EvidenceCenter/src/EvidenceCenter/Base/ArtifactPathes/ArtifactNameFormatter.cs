/*
 * Builds the text of one artifact path segment: a ';'-separated record of Id, KeyAbstractionType,
 * offset, length and display name, which ArtifactPath later splits back apart by position. The
 * label overloads write "0" for offset and length and take the display name from the item itself,
 * such as a folder name, mail subject, file name, contact name or key-frame time.
 * GetNameInternalByOrigin instead takes offset, length and a container-specific name from an
 * ArtifactOrigin. CombineProperties passes each field through RemoveSeparators, so '#' and ';'
 * inside values cannot break the path or record structure.
 */
using System;
using System.Text;
using Fennetor.Core.DataModel;
using Fennetor.IO;
using Fennetor.IO.Driver.Interface;
using EvidenceCenter.Base.Geolocation;
using EvidenceCenter.Base.Helpers;
using EvidenceCenter.Base.Time;

namespace EvidenceCenter.Base.ArtifactPathes
{
    internal static class ArtifactNameFormatter
    {
        public static string GetName(IMailFolder folder)
        {
            return GetNameInternalByArtifactLabel(folder, folder.Name);
        }

        public static string GetName(IMail mail)
        {
            return GetNameInternalByArtifactLabel(mail, mail.Subject);
        }

        /// <summary>
        /// The display name of a key frame is its time position within the parent file, formatted
        /// by FormatTime.
        /// </summary>
        public static string GetNameForKeyFrame(IDbFile keyFrame, long timePositionMilliseconds)
        {
            return GetNameInternalByArtifactLabel(keyFrame, FormatTime(timePositionMilliseconds));
        }

        private static string FormatTime(long timePositionMilliseconds)
        {
            return TimeSpan.FromMilliseconds(timePositionMilliseconds).FormatTime();
        }

        /// <summary>
        /// Uses the disk-relative file path from FormatDisplayName as the display name, while
        /// GetName(IDbFile) uses only the file name.
        /// </summary>
        public static string GetNameFullPath(IDbFile dbFile)
        {
            return GetNameInternalByArtifactLabel(dbFile, FormatDisplayName(dbFile));
        }

        public static string GetName(IDbFile dbFile)
        {
            // Files stored in the database get an empty display name, so ArtifactPath.DisplayName
            // skips this segment and shows only the parent's text.
            var fileName = dbFile.ArtifactFileMode == ArtifactFileMode.StoredInDB ? String.Empty : dbFile.FileName;
            return GetNameInternalByArtifactLabel(dbFile, fileName);
        }

        public static string GetName(IContact contact)
        {
            return GetNameInternalByArtifactLabel(contact, contact.DisplayName);
        }

        public static string GetName(IGeolocationData geolocationData)
        {
            // Geolocation data has no label, so the default empty display name is used.
            return GetNameInternalByArtifactLabel(geolocationData);
        }

        /// <summary>
        /// Example: Id 5, type Disk, offset 1024, length 512, SQLite table "calls" with a journal
        /// origin gives "5;Disk;1024;512;calls". A null display name from the origin becomes an
        /// empty last field.
        /// </summary>
        internal static string GetNameInternalByOrigin(IKeyAbstraction keyAbstraction, ArtifactOrigin origin)
        {
            var pathName = ArtifactOriginToDisplayName(origin) ?? string.Empty;
            var offset = origin.Offset.ToStrInv();
            var length = origin.Length.ToStrInv();
            return CombineProperties(keyAbstraction.Id, keyAbstraction.KeyAbstractionType, 
                offset, length, pathName);
        }

        /// <summary>
        /// Offset and length are always written as "0" here. A null pathName becomes "" so the
        /// display-name field still takes its slot.
        /// </summary>
        internal static string GetNameInternalByArtifactLabel(IKeyAbstraction keyAbstraction, string pathName = "")
        {
            return CombineProperties(keyAbstraction.Id, keyAbstraction.KeyAbstractionType, 
                "0", "0", pathName ?? string.Empty);
        }

        /// <summary>
        /// Appends each non-null property followed by ';' and then drops the final ';'. Empty
        /// strings keep their slot: (12, Disk, "0", "0", "") gives "12;Disk;0;0;", whose fifth
        /// field parses back as an empty display name.
        /// </summary>
        private static string CombineProperties(params object[] properties)
        {
            var result = new StringBuilder();
            foreach (var property in properties)
            {
                if (property != null)
                {
                    string property1 = RemoveSeparators(property);
                    result.Append(string.Format("{0}{1}", property1, ArtifactPath.PropertySeparator));
                }
            }

            result.Remove(result.Length - 1, 1);

            return result.ToString();
        }

        /// <summary>
        /// Replaces every '#' and ';' with '_', so "a;b#c" becomes "a_b_c". Without this, a value
        /// containing '#' would be read as a new path segment, and one containing ';' would shift
        /// the field positions ArtifactPath parses.
        /// </summary>
        private static string RemoveSeparators(object property)
        {
            var value = property.ToString();

            StringBuilder sb = new StringBuilder();
            foreach (var c in value)
            {
                char s;
                if (c == ArtifactPath.PathSeparator || c == ArtifactPath.PropertySeparator)
                {
                    s = ArtifactPath.SurrogateSeparator;
                }
                else
                {
                    s = c;
                }
                sb.Append(s);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Chooses the display text by container type; any type without a case, including Carver,
        /// yields an empty display name.
        /// </summary>
        private static string ArtifactOriginToDisplayName(ArtifactOrigin origin)
        {
            switch (origin.Type)
            {
                case OriginType.SQLite:
                    return SQLiteArtifactOriginToPath(origin);
                case OriginType.Plist:
                    return PlistArtifactOriginToPath(origin);
                case OriginType.Registry:
                    return RegistryArtifactOriginToPath(origin);
                case OriginType.CarverDevice:
                    return CarverArtifactOriginToPath(origin);
                case OriginType.OleItem:
                    return OleArtifactOriginToPath(origin);
                default:
                    return string.Empty;
            }
        }

        private static string PlistArtifactOriginToPath(ArtifactOrigin origin)
        {
            return string.Format("{0}", RemoveSeparators(origin.ContainerName ?? string.Empty));
        }

        private static string OleArtifactOriginToPath(ArtifactOrigin origin)
        {
            return string.Format("{0}", RemoveSeparators(origin.ContainerName));
        }

        private static string CarverArtifactOriginToPath(ArtifactOrigin origin)
        {
            return string.Empty;
        }

        private static string RegistryArtifactOriginToPath(ArtifactOrigin origin)
        {
            return string.Format("{0}", RemoveSeparators(origin.RegistryKeyPath));
        }

        private static string SQLiteArtifactOriginToPath(ArtifactOrigin origin)
        {
            // Table names for origins other than Journal, Ordinal and Wal get "//" and the origin
            // string appended, e.g. "calls//" plus the origin text.
            if (HasToShowSQLiteType(origin.SQLiteType))
                return string.Format("{0}//{1}", RemoveSeparators(origin.SQLiteTableName), origin.SQLiteType.GetOriginString());

            return string.Format("{0}", RemoveSeparators(origin.SQLiteTableName));
        }

        private static bool HasToShowSQLiteType(SQLiteOrigin origin)
        {
            return origin != SQLiteOrigin.Journal && origin != SQLiteOrigin.Ordinal && origin != SQLiteOrigin.Wal;
        }

        /// <summary>
        /// Virtual-by-path files have no display name. For Device or Folder disks the disk path
        /// prefix is cut by length: disk "D:\Images" (9 chars) and file "D:\Images\a.jpg" give
        /// "\a.jpg", so FilePath must be at least as long as the disk path.
        /// </summary>
        internal static string FormatDisplayName(IDbFile dbFile)
        {
            if (dbFile.ArtifactFileMode == ArtifactFileMode.VirtualByPath)
                return string.Empty;

            if (IsNeedToCropDiskPath(dbFile.Disk))
                return dbFile.FilePath.Remove(0, dbFile.Disk.Path.Length);

            var path = Utils.CleanFilepath(dbFile.FilePath);
            
            return path;
        }

        /// <summary>
        /// Only Device and Folder disks have their own path stripped from the paths of contained
        /// items.
        /// </summary>
        internal static bool IsNeedToCropDiskPath(IDisk disk)
        {
            return disk.DiskType == DeviceType.Device || disk.DiskType == DeviceType.Folder;
        }

        /// <summary>
        /// Unlike the other overloads this returns the bare file name, not a ';' record, and it
        /// does not pass through RemoveSeparators.
        /// </summary>
        public static string GetName(IAttachment attachment)
        {
            return attachment.FileName;
        }
    }
}
