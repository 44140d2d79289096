/*
 * Assigns ArtifactPaths to artifacts by building them from their containers. Items parsed out of a
 * container get their path from an ArtifactOrigin: the origin's ArtifactPath becomes the parent,
 * and the segment carries the origin's offset, length and container-specific name. Disks, profiles
 * and files get paths built recursively: a disk under its parent disk, a profile under its disk,
 * and a file under its parent file's stored path or, with no parent file, under its disk. Each
 * level's display text comes from a FormatPath overload that shortens raw paths relative to the
 * container.
 */
using System;
using System.Collections.Generic;
using Fennetor.IO;
using Fennetor.IO.Driver.Interface;
using EvidenceCenter.Base.Geolocation;
using EvidenceCenter.Base.Helpers;
using EvidenceCenter.Base.Properties;

namespace EvidenceCenter.Base.ArtifactPathes
{
    public static class ArtifactPathConstructor
    {
        public static void SetPathToArtifactByOrigin<T>(IEnumerable<KeyValuePair<T, ArtifactOrigin>> artifactOrigins)
            where T : IArtifactPathProvider, IKeyAbstraction
        {
            // The whole batch runs inside one logged handler, and each item also has its own
            // handler.
            ArtifactPath.Logger.SafeLoggedHandler(() =>
            {
                foreach (var keyValuePair in artifactOrigins)
                {
                    var artifact = keyValuePair.Key;
                    var origin = keyValuePair.Value;
                    SetPathToArtifactByOrigin(artifact, origin);
                }
            });
        }

        public static void SetPathToArtifactByOrigin<T>(T artifact,ArtifactOrigin origin) where T : IArtifactPathProvider, IKeyAbstraction
        {
            ArtifactPath.Logger.SafeLoggedHandler(()=>
            {
                // The container's path becomes the parent, so the item's segment is appended to
                // it.
                var parentPath = origin.ArtifactPath;
                var artifactName = ArtifactNameFormatter.GetNameInternalByOrigin(artifact, origin);
                artifact.ArtifactPath = ArtifactPath.Combine(parentPath, artifactName);
            });
        }

        public static ArtifactPath ConstructPath(IDbFile dbFile)
        {
            return ArtifactPath.GetArtifactPathSafe(() =>
            {
                // Recursion ends at a disk without a parent, or at a parent file whose stored path
                // is used as is.
                var parent = GetParentPath(dbFile);
                var formattedPath = FormatPath(dbFile);
                return ConstructPath(parent, dbFile, formattedPath);
            });
        }

        public static ArtifactPath ConstructPath(IProfile profile)
        {
            return ArtifactPath.GetArtifactPathSafe(() =>
            {
                var parent = GetParentPath(profile);
                var formattedPath = FormatPath(profile);
                return ConstructPath(parent, profile, formattedPath);
            });
        }

        private static ArtifactPath GetParentPath(IProfile profile)
        {
            return ConstructPath(profile.Disk);
        }

        public static ArtifactPath ConstructPath(IDisk disk)
        {
            return ArtifactPath.GetArtifactPathSafe(() =>
            {
                var parent = GetParentPath(disk);
                var formattedPath = FormatPath(disk);
                return ConstructPath(parent, disk, formattedPath);
            });
        }

        /// <summary>
        /// Offset and length are "0" for these segments; only origin-based segments carry real
        /// values.
        /// </summary>
        private static ArtifactPath ConstructPath(ArtifactPath parent, IKeyAbstraction artifact, string displayName)
        {
            var artifactName = ArtifactNameFormatter.GetNameInternalByArtifactLabel(artifact, displayName);
            return ArtifactPath.Combine(parent, artifactName);
        }

        /// <summary>
        /// Folder or File disks and short roots are trimmed of trailing slashes, so "C:\" becomes
        /// "C:". A child of a Device or Folder disk loses its parent's path prefix when the
        /// parent's path is not longer than its own.
        /// </summary>
        private static string FormatPath(IDisk disk)
        {
            var diskType = disk.DiskType;
            var diskPath = disk.Path;
            if (diskType == DeviceType.Folder || diskType == DeviceType.File)
            {
                return diskPath.TrimEnd('\\', '/');
            }
            // "C:\" has 3 characters, so a path this short counts as a drive root.
            if (diskPath.Length <= "C:\\".Length)
            {
                return diskPath.TrimEnd('\\', '/');
            }
            var parentDisk = disk.Parent;
            // A disk with no parent shows only what Path.GetFileName returns for its path.
            if (parentDisk == null)
                return Path.GetFileName(diskPath);

            if (ArtifactNameFormatter.IsNeedToCropDiskPath(parentDisk))
            {
                if (parentDisk.Path.Length > diskPath.Length)
                    return disk.Path;

                return diskPath.Remove(0, parentDisk.Path.Length);
            }
            return diskPath;
        }

        private static string FormatPath(IProfile profile)
        {
            // Profile type id 7 gets the fixed Terms.CarverData label instead of a path.
            if (profile.ProfileTypeId == 7)
            {
                return Terms.CarverData;
            }
            if (ArtifactNameFormatter.IsNeedToCropDiskPath(profile.Disk))
            {
                if (string.IsNullOrEmpty(profile.Path))
                    return string.Empty;

                // When the disk path is longer than the profile path there is no prefix to cut, so
                // the full profile path is kept.
                if (profile.Disk.Path.Length > profile.Path.Length)
                    return profile.Path;

                return profile.Path.Remove(0, profile.Disk.Path.Length);
            }
            return Utils.CleanFilepath(profile.Path);
        }

        private static string FormatPath(IDbFile dbFile)
        {
            return ArtifactNameFormatter.FormatDisplayName(dbFile);
        }

        private static ArtifactPath GetParentPath(IDbFile dbFile)
        {
            var parent = dbFile.Parent;
            // With no parent file, the file hangs directly under its disk's path.
            if (parent == null)
                return ConstructPath(dbFile.Disk);

            var provider = parent as IArtifactPathProvider;
            // A parent that is not a path provider gives a null parent, so the file's segment
            // becomes a root path.
            return provider == null ? null : provider.ArtifactPath;
        }

        private static ArtifactPath GetParentPath(IDisk disk)
        {
            // Recursion climbs the disk's parent chain, and a disk without a parent becomes the
            // root.
            return disk.Parent == null ? null : ConstructPath(disk.Parent);
        }
    }
}
