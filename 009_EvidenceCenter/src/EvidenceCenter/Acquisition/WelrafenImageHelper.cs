using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using ElsaTia;
using EvidenceCenter.Acquisition.MobileImager;

namespace EvidenceCenter.Acquisition
{
    /// <summary>
    /// Writes acquisition results as one image manifest (".belkaml") beside the acquired files.
    /// </summary>
    internal static class WelrafenImageHelper
    {
        public const string ManifestExtension = ".belkaml";

        /// <summary>
        /// Merges the images into one manifest "&lt;baseName&gt;.belkaml" in the target folder; the paths
        /// in it become relative to that folder. Returns the manifest's path.
        /// </summary>
        public static string SaveWelrafenImages(IList<WelrafenImage> images, string targetFolder, string baseName)
        {
            var image = new WelrafenImage
            {
                Backups = images.SelectMany(i => i.Backups ?? Enumerable.Empty<Backup>()).ToList(),
                Files = images.SelectMany(i => i.Files ?? Enumerable.Empty<CloudFile>()).ToList(),
                MailMessages = images.SelectMany(i => i.MailMessages ?? Enumerable.Empty<MailMessage>()).ToList(),
                Notes = images.SelectMany(i => i.Notes ?? Enumerable.Empty<Note>()).ToList(),
                Geolocations = images.SelectMany(i => i.Geolocations ?? Enumerable.Empty<GeolocationData>()).ToList(),
                Contacts = images.SelectMany(i => i.Contacts ?? Enumerable.Empty<Contact>()).ToList(),
                CalendarEvents = images.SelectMany(i => i.CalendarEvents ?? Enumerable.Empty<CalendarEvent>()).ToList()
            };

            Directory.CreateDirectory(targetFolder);
            image.ConvertAllAbsolutePathsIntoRelative(Path.GetFullPath(targetFolder));

            var manifestPath = Path.Combine(targetFolder, baseName + ManifestExtension);
            using (var stream = File.Create(manifestPath))
            {
                new XmlSerializer(typeof(WelrafenImage)).Serialize(stream, image);
            }
            return manifestPath;
        }

        /// <summary>
        /// Writes the result's image as a manifest: beside "destinationPath" (its extension changed), or as
        /// "&lt;deviceName&gt;.belkaml" in the "destinationPath" folder when a device name is given.
        /// Nothing is written when the result has no image.
        /// </summary>
        public static void GenerateAndSaveWelrafenImage(AcquisitionResult result, string destinationPath, string deviceName = null)
        {
            if (result?.Image == null)
            {
                return;
            }
            var manifestPath = deviceName == null
                ? Path.ChangeExtension(destinationPath, ManifestExtension)
                : Path.Combine(destinationPath, deviceName + ManifestExtension);
            var folder = Path.GetDirectoryName(Path.GetFullPath(manifestPath));
            Directory.CreateDirectory(folder);
            result.Image.ConvertAllAbsolutePathsIntoRelative(folder);
            using (var stream = File.Create(manifestPath))
            {
                new XmlSerializer(typeof(WelrafenImage)).Serialize(stream, result.Image);
            }
        }
    }
}
