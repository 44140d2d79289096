/*
 * Copies resources embedded in the executing assembly to temporary files. One method copies a
 * single resource on its own. The other copies an HTML resource plus every resource stored under a
 * sibling images folder, placing those in a subdirectory named after that folder, beside the HTML
 * file. Both public methods find a resource by matching the end of its manifest name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using EvidenceCenter.Helpers;

namespace EvidenceCenter.Acquisition
{
    internal class HtmlResourceHelper
    {
        public static string SaveHtmlToTempFolder(string htmlFileResourceName, string imagesSubFolderName)
        {
            var tempFileName = FileHelper.GetTempFileName(htmlFileResourceName);
            var imagesSubDir = Path.Combine(Path.GetDirectoryName(tempFileName), imagesSubFolderName);
            var allResourceNames = Assembly.GetExecutingAssembly().GetManifestResourceNames();
            var fullHtmlResourceName = GetFullResourceName(allResourceNames, htmlFileResourceName);
            // The namespace prefix is whatever comes before the short name in the manifest name.
            // For example, full name App.Res.report.html looked up as report.html gives App.Res.,
            // which is reused below to find the images.
            var resourcePrefix = fullHtmlResourceName.Substring(0, fullHtmlResourceName.IndexOf(htmlFileResourceName));

            SaveResource(fullHtmlResourceName, tempFileName);

            if (!Directory.Exists(imagesSubDir))
            {
                Directory.CreateDirectory(imagesSubDir);
            }

            if (imagesSubFolderName != null)
            {
                // Embedded folders show up as dot-separated name segments. With folder img the
                // prefix becomes App.Res.img., and resource App.Res.img.logo.png is saved as
                // logo.png in the images subdirectory.
                var imgResourcePrefix = resourcePrefix + imagesSubFolderName + ".";
                allResourceNames.ForEach(resName =>
                {
                    if (resName.StartsWith(imgResourcePrefix))
                    {
                        SaveResource(resName, Path.Combine(imagesSubDir, RemovePrefix(resName, imgResourcePrefix)));
                    }
                });
            }

            return tempFileName;
        }

        /// <summary>
        /// Returns source unchanged when either argument is null or empty, or when source does not
        /// begin with prefix. Otherwise it cuts off only the leading prefix.
        /// </summary>
        private static string RemovePrefix(string source, string prefix)
        {
            if (string.IsNullOrEmpty(source) || string.IsNullOrEmpty(prefix))
            {
                return source;
            }

            if (!source.StartsWith(prefix))
            {
                return source;
            }

            return source.Substring(prefix.Length);
        }

        /// <summary>
        /// Matches by suffix, so when several manifest names end with resourceName the first one
        /// wins. Enumerable.First throws InvalidOperationException when none matches.
        /// </summary>
        private static string GetFullResourceName(string[] allResourceNames, string resourceName)
        {
            return allResourceNames.First(resName => resName.EndsWith(resourceName));
        }

        /// <summary>
        /// Copies one resource to a temp file without any companion images. FileMode.Create
        /// overwrites a file already at that path.
        /// </summary>
        public static string SaveResourceFileToTempFolder(string resourceName)
        {
            var allResourceNames = Assembly.GetExecutingAssembly().GetManifestResourceNames();
            var fullResourceName = GetFullResourceName(allResourceNames, resourceName);
            var tempFileName = FileHelper.GetTempFileName(resourceName);
            using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(fullResourceName))
            {
                if (stream == null)
                {
                    throw new ArgumentException(string.Format("Resource '{0}' not found", resourceName), "resourceName");
                }

                using (var outputStream = new FileStream(tempFileName, FileMode.Create))
                {
                    stream.CopyTo(outputStream);
                }
            }

            return tempFileName;
        }

        /// <summary>
        /// The null check covers a name that GetManifestResourceStream cannot resolve.
        /// FileMode.Create truncates any existing destination file.
        /// </summary>
        private static void SaveResource(string resourceName, string destPath)
        {
            using (var sourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
            {
                if (sourceStream == null)
                {
                    throw new ArgumentException(string.Format("Resource '{0}' not found", resourceName), "resourceName");
                }

                using (var outputStream = new FileStream(destPath, FileMode.Create))
                {
                    sourceStream.CopyTo(outputStream);
                }
            }
        }
    }
}
