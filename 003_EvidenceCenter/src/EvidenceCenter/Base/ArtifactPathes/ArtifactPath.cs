/*
 * Represents a hierarchical artifact location. FullName is a '#'-joined chain of segments, and
 * each segment (Name) is a ';'-separated record of Id, KeyAbstractionType, Offset, Length and
 * DisplayName in PathProperty order. Combine appends a segment to a parent, while PathFromString
 * parses a full string and recursively rebuilds the parent chain. The typed properties are parsed
 * lazily from Name and cached in fields. DisplayName walks up the parents, joining non-empty
 * display names with "//". Construction goes through GetArtifactPathSafe, whose fallback is an
 * error path with neither parent nor name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BaseHelpers;
using EvidenceCenter.Base.Helpers;

namespace EvidenceCenter.Base.ArtifactPathes
{
    public sealed class ArtifactPath : IBinaryData
    {
        /// <summary>
        /// The numeric value of each member is the field index within Name. It must match the
        /// argument order ArtifactNameFormatter passes to CombineProperties.
        /// </summary>
        private enum PathProperty
        {
            Id,
            KeyAbstractionType,
            Offset,
            Length,
            DisplayName,
        }

        /// <summary>
        /// '#' separates path segments and ';' separates fields within a segment.
        /// ArtifactNameFormatter replaces both with '_' inside values, while "//" is used only when
        /// joining display names.
        /// </summary>
        internal const char PathSeparator = '#';
        internal const string DisplayPathSeparator = "//";
        internal const char PropertySeparator = ';';
        internal const char SurrogateSeparator = '_';

        /// <summary>
        /// Null for a root segment. It is set by Combine or rebuilt from the string by the parsing
        /// constructor.
        /// </summary>
        private readonly ArtifactPath parentPath;
        private int id;
        private KeyAbstractionType? keyAbstractionType;

        internal static ITaskLogger Logger { get { return ApplicationEnvironment.GlobalLog; } }

        /// <summary>
        /// True only for the fallback from GetErrorPath, which has no parent and a null Name.
        /// </summary>
        private bool IsErrorPath { get { return parentPath == null && string.IsNullOrEmpty(Name); } }

        /// <summary>
        /// -1 means not parsed yet. Parsing of Offset is retried on each access while the value is
        /// still negative, so an unparsable field costs a re-parse every time.
        /// </summary>
        private long offset = -1;
        public long Offset
        {
            get
            {
                return Logger.SafeLoggedHandler(() =>
                {
                    if (offset < 0)
                    {
                        // A failed TryParse writes 0 into offset, so it is reset to -1 to keep the
                        // not-parsed marker.
                        if (!long.TryParse(GetPropertyFromName(PathProperty.Offset), out offset))
                        {
                            offset = -1;
                        }
                    }
                    return offset;
                }, -1);
            }
            set{}
        }

        private long length = -1;
        public long Length
        {
            get
            {
                return Logger.SafeLoggedHandler(() =>
                {
                    if (length < 0)
                    {
                        if (!long.TryParse(GetPropertyFromName(PathProperty.Length), out length))
                        {
                            length = -1;
                        }
                    }
                    return length;
                }, -1);
            }
            set{}
        }

        public int Id
        {
            get
            {
                return Logger.SafeLoggedHandler(() =>
                {
                    // 0 or less counts as not yet parsed. An unparsable Id becomes 0 and is
                    // re-parsed on the next call, and -1 is the handler's fallback value.
                    if (id <= 0)
                    {
                        if (!int.TryParse(GetPropertyFromName(PathProperty.Id), out id))
                        {
                            id = 0;
                        }
                    }
                    return id;
                }, -1);
            }
        }

        public KeyAbstractionType KeyAbstractionType
        {
            get
            {
                return Logger.SafeLoggedHandler(() =>
                {
                    // Only a successful parse is cached; a failed one returns NotTyped and will be
                    // parsed again next time.
                    if (keyAbstractionType.HasValue)
                        return keyAbstractionType.Value;

                    KeyAbstractionType type;
                    if (Enum.TryParse(GetPropertyFromName(PathProperty.KeyAbstractionType), out type))
                    {
                        keyAbstractionType = type;
                    }
                    else
                    {
                        return KeyAbstractionType.NotTyped;
                    }

                    return keyAbstractionType.Value;
                }, KeyAbstractionType.NotTyped);
            }
        }

        public string DisplayName
        {
            get
            {
                string currentDisplayName = GetDisplayName();
                if (parentPath == null)
                    return currentDisplayName;

                string parentDisplayName = parentPath.DisplayName;

                if (currentDisplayName.Length == 0)
                    return parentDisplayName;

                if (parentDisplayName.Length == 0)
                    return currentDisplayName;

                return parentPath.DisplayName + DisplayPathSeparator + currentDisplayName;
            }
        }

        public string Name
        {
            get;
            private set;
        }

        public string FullName
        {
            get; 
            private set;
        }

        public string TopLevelFileContainerPath
        {
            get
            {
                // Splits FullName into segment strings and walks them from the root, building each
                // as a standalone ArtifactPath. It takes the raw DisplayName field of a Device,
                // Disk or DeviceBackup segment, and the result stays null when there is no such
                // segment.
                var topLevelList = FullName.Split(new[] {PathSeparator}, StringSplitOptions.RemoveEmptyEntries);
                string topLevelContainerPath = null;
                topLevelList.ForEach((path, i) =>
                {
                    var currentPath = new ArtifactPath(path);
                    if (currentPath.KeyAbstractionType == KeyAbstractionType.Device || currentPath.KeyAbstractionType == KeyAbstractionType.Disk ||
                        currentPath.keyAbstractionType == KeyAbstractionType.DeviceBackup)
                    {
                        topLevelContainerPath = currentPath.GetPropertyFromName(PathProperty.DisplayName);
                        return true;
                    }
                    return false;
                });

                return topLevelContainerPath;
            }
        }

        public static ArtifactPath PathFromString(string path)
        {
            // Null or empty input yields null rather than the error path.
            if (string.IsNullOrEmpty(path))
                return null;

            return GetArtifactPathSafe(()=>new ArtifactPath(path));
        }

        /// <summary>
        /// The error path is created on every call as the handler's fallback value.
        /// </summary>
        internal static ArtifactPath GetArtifactPathSafe(Func<ArtifactPath> getArtifactPathUnsafe)
        {
            return Logger.SafeLoggedHandler(getArtifactPathUnsafe, GetErrorPath());
        }

        public static ArtifactPath Combine(ArtifactPath parentPath, string name)
        {
            // An empty segment name yields null, not the error path.
            if (string.IsNullOrEmpty(name))
                return null;

            return GetArtifactPathSafe(() => new ArtifactPath(parentPath, name));
        }

        public static string GetArtifactPathDisplayName(IKeyAbstraction ka)
        {
            // Returns "" when the item is not a path provider or has no path. The two helpers
            // below return 0 in those cases but pass through an Offset or Length of -1 when the
            // field cannot be parsed.
            var provider = ka as IArtifactPathProvider;
            return provider == null ? string.Empty : ApplicationEnvironment.GlobalLog.SafeLoggedHandler(() =>
            {
                var path = provider.ArtifactPath;
                return path == null ? string.Empty : path.DisplayName;
            }, string.Empty);
        }

        public static long GetArtifactPathOffset(IKeyAbstraction ka)
        {
            var provider = ka as IArtifactPathProvider;
            return provider == null ? 0 : ApplicationEnvironment.GlobalLog.SafeLoggedHandler(() =>
            {
                var path = provider.ArtifactPath;
                return path == null ? 0 : path.Offset;
            }, 0);
        }

        public static long GetArtifactPathLength(IKeyAbstraction ka)
        {
            var provider = ka as IArtifactPathProvider;
            return provider == null ? 0 : ApplicationEnvironment.GlobalLog.SafeLoggedHandler(() =>
            {
                var path = provider.ArtifactPath;
                return path == null ? 0 : path.Length;
            }, 0);
        }

        /// <summary>
        /// FullName is the parent's FullName joined with name by '#'. With no parent, FullName
        /// equals name.
        /// </summary>
        private ArtifactPath(ArtifactPath parentPath, string name)
        {
            this.parentPath = parentPath;
            Name = name;
            FullName = GetFullName(Name, parentPath);
        }
        
        /// <summary>
        /// Parses a full string. For "a#b#c", LastIndexOf gives 3, so Name is "c" (start 4, length
        /// 1), and the parent is rebuilt from "a#b". Without '#', index -1 makes Name the whole
        /// string.
        /// </summary>
        private ArtifactPath(string fullPath)
        {
            FullName = fullPath;
            var index = FullName.LastIndexOf(PathSeparator);
            var start = index + 1;
            var length = FullName.Length - index - 1;
            // Bounds check before Substring. When it fails, Name, and with it the parent, stay
            // unset.
            if (start >= 0 && start <= FullName.Length - length && length <= FullName.Length)
            {
                Name = FullName.Substring(start, length);
            }
            else
            {
                return;
            }

            // Recursion rebuilds the whole chain: "a#b" gives Name "b" with parent "a", and "a"
            // gets no parent because its parent string is empty.
            string parentFullPath = GetParentFullPath(fullPath);
            if (!string.IsNullOrEmpty(parentFullPath))
                parentPath = new ArtifactPath(parentFullPath);
        }

        private static string GetFullName(string name, ArtifactPath parent)
        {
            var parentPath = parent == null ? string.Empty : parent.FullName;
            return Combine(parentPath, name);
        }
        /// <summary>
        /// Inserts exactly one '#' at the joint: "a" + "b" gives "a#b", while "a#" + "b" gives
        /// "a#b". An empty side returns name unchanged.
        /// </summary>
        private static string Combine(string fullPath, string name)
        {
            if (string.IsNullOrEmpty(fullPath) || string.IsNullOrEmpty(name))
                return name;

            if (fullPath[fullPath.Length - 1] != PathSeparator && name[0] != PathSeparator)
                return fullPath + PathSeparator + name;
            
            return fullPath + name;
        }
        
        /// <summary>
        /// The index list always starts with 0, so a string without '#' gives Substring(0, 0) = ""
        /// and therefore no parent. For "a#b#c" the indexes are [0,1,3], which gives "a#b".
        /// </summary>
        private string GetParentFullPath(string fullPath)
        {
            var separatorIndexes = GetSeparatorIndexes(fullPath, PathSeparator);
            return separatorIndexes.Count == 0 ? string.Empty : fullPath.Substring(0, separatorIndexes.Last());
        }

        /// <summary>
        /// The leading 0 is a placeholder: index i of the list then holds the separator position
        /// before field i, for i of 1 or more.
        /// </summary>
        private List<int> GetSeparatorIndexes(string str, char separator)
        {
            var res = new List<int>();
            res.Add(0);
            for (int i = 0; i < str.Length; i++)
            {
                if (str[i] == separator)
                    res.Add(i);
            }
            return res;
        }

        private string GetDisplayName()
        {
            if (IsErrorPath)
                return "Path was not constructed";

            return GetPropertyFromName(PathProperty.DisplayName);
        }

        private string GetPropertyFromName(PathProperty property)
        {
            return GetPropertyFromNameByIndex((int)property);
        }

        /// <summary>
        /// For "12;Disk;0;0;C:" the list is [0,2,7,9,11]. Field 0 uses start -1 and gives "12",
        /// field 1 uses start 2 and length 4 and gives "Disk", and field 4 is the last one, so its
        /// length runs to the end and gives "C:". Indexes past the available fields return "".
        /// </summary>
        private string GetPropertyFromNameByIndex(int index)
        {
            var separatorIndexes = GetSeparatorIndexes(Name, PropertySeparator);
            if (separatorIndexes == null || index >= separatorIndexes.Count)
                return string.Empty;

            int start = index == 0 ? -1 : separatorIndexes[index];
            var length = separatorIndexes.Count == index + 1 ? Name.Length - start - 1 : separatorIndexes[index + 1] - start - 1;
            if (start <= Name.Length && start + length <= Name.Length)
            {
                return Name.Substring(start + 1, length);
            }
            return string.Empty;
        }

        public static ArtifactPath Combine(ArtifactPath parent, IDbFile dbFile)
        {
            return GetArtifactPathSafe(() => ArtifactPath.Combine(parent, ArtifactNameFormatter.GetName(dbFile)));
        }

        public static ArtifactPath Combine(ArtifactPath parent, IMailFolder folder)
        {
            return GetArtifactPathSafe(() => ArtifactPath.Combine(parent, ArtifactNameFormatter.GetName(folder)));
        }

        public static ArtifactPath Combine(ArtifactPath parent, IMail mail)
        {
            return GetArtifactPathSafe(() => ArtifactPath.Combine(parent, ArtifactNameFormatter.GetName(mail)));
        }

        public static ArtifactPath Combine(ArtifactPath parent, IContact contact)
        {
            return GetArtifactPathSafe(() => ArtifactPath.Combine(parent, ArtifactNameFormatter.GetName(contact)));
        }

        public static ArtifactPath Combine(IDisk parent, IDbFile picture)
        {
            // Names the file by its disk-relative path and places it directly under the disk's
            // constructed path.
            return GetArtifactPathSafe(()=>ArtifactPath.Combine(ArtifactPathConstructor.ConstructPath(parent), ArtifactNameFormatter.GetNameFullPath(picture)));
        }

        public static ArtifactPath Combine(IDbFile parent, IDbFile keyFrame, long timePositionMilliseconds)
        {
            // The key frame becomes a child of the parent file's constructed path, named by its
            // time position.
            return GetArtifactPathSafe(() => ArtifactPath.Combine(ArtifactPathConstructor.ConstructPath(parent),
                ArtifactNameFormatter.GetNameForKeyFrame(keyFrame, timePositionMilliseconds)));
        }

        private static ArtifactPath GetErrorPath()
        {
            // Both Name and FullName end up null, which makes IsErrorPath true and sets
            // DisplayName to a fixed message.
            return new ArtifactPath(null, null);
        }

        public static ArtifactPath Combine(ArtifactPath parent, Geolocation.IGeolocationData geolocationData)
        {
            return GetArtifactPathSafe(()=>ArtifactPath.Combine(parent, ArtifactNameFormatter.GetName(geolocationData)));
        }

        public static ArtifactPath Combine(ArtifactPath parent, IAttachment attachment)
        {
            // The segment is the bare attachment file name, so its Id, type and offset fields
            // cannot be parsed.
            return GetArtifactPathSafe(()=>Combine(parent, ArtifactNameFormatter.GetName(attachment)));
        }
    }
}
