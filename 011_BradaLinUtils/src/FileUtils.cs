/*
 * Replaces each character the platform forbids in file names with an underscore, so "a?b" becomes
 * "a_b" on Windows; a null input throws.
 */
using System.IO;
using System.Linq;

namespace BradaLin.Utils
{
    public static class FileUtils
    {
        public static string SanitizeFileName(string fileName)
        {
            var chars = Path.GetInvalidFileNameChars();
            return chars.Aggregate(fileName, (current, c) => current.Replace(c, '_'));
        }

        public static string SanitizePath(string path)
        {
            // Slashes are left alone so that directory separators in a path survive.
            var chars = Path.GetInvalidFileNameChars().Where(c=>c!='\\' && c!='/');
            return chars.Aggregate(path, (current, c) => current.Replace(c, '_'));
        }
    }
}
