/*
 * Converts file paths between absolute and relative form for a base directory. Relative paths are
 * made with Uri arithmetic, and absolute paths with Path.Combine and GetFullPath.
 */
using System;
using System.IO;

namespace ElsaTia {
	public static class PathHelper {
		public static string GetRelativePath(string targetPath, string basePath) {
			if (string.IsNullOrWhiteSpace(targetPath))
				return targetPath;
			// Paths that are unrooted or blank come back unchanged, so a second conversion leaves
			// a path as it is.
			if (!Path.IsPathRooted(targetPath) || !Path.IsPathRooted(basePath))
				return targetPath;
			var pathUri = new Uri(targetPath);
			// Without a trailing separator, MakeRelativeUri treats the last base segment as a
			// file: base C:\a\b and target C:\a\b\c.txt would give b\c.txt instead of c.txt.
			if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
				basePath += Path.DirectorySeparatorChar;
			var folderUri = new Uri(basePath);
			var relativeUri = folderUri.MakeRelativeUri(pathUri);
			// An absolute result means the paths share no root, such as different drives, so the
			// original path is kept.
			if (relativeUri.IsAbsoluteUri)
				return targetPath;
			return Uri.UnescapeDataString(
					relativeUri.ToString()
						.Replace('/', Path.DirectorySeparatorChar)
				);
		}

		public static string GetAbsolutePath(string relativePath, string basePath) {
			if (relativePath == null)
				return null;
			if (basePath == null)
				basePath = Path.GetFullPath("."); // quick way of getting current working directory
			else
				basePath = GetAbsolutePath(basePath, null);
			string newPath = null;
			// On Windows, a path rooted only by a backslash takes the base path's drive: \x\y with
			// base D:\w becomes D:\x\y.
			if (!Path.IsPathRooted(relativePath) || "\\".Equals(Path.GetPathRoot(relativePath)))
				if (relativePath.StartsWith(Path.DirectorySeparatorChar.ToString()))
					newPath = Path.Combine(Path.GetPathRoot(basePath),
							relativePath.TrimStart(Path.DirectorySeparatorChar));
				else
					newPath = Path.Combine(basePath, relativePath);
			else
				newPath = relativePath;
			return Path.GetFullPath(newPath);
		}
	}
}
