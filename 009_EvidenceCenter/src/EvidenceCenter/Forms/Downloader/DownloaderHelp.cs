/*
 * Holds the help shown for one downloader authentication method: a text, an optional learn-more
 * link, and an image given either directly or by resource name.
 */
using System.Drawing;

namespace EvidenceCenter.Forms.Downloader
{
    class DownloaderHelp
    {
        public Image MainImage;
        public string Text;
        public string LearnMoreUrl;
        public string ImageResourceName;

        /// <summary>
        /// Each constructor sets only one of MainImage and ImageResourceName and leaves the other
        /// null; LearnMoreUrl defaults to an empty string.
        /// </summary>
        public DownloaderHelp(Image mainImage, string text, string learnMoreUrl = "")
        {
            MainImage = mainImage;
            Text = text;
            LearnMoreUrl = learnMoreUrl;
        }

        public DownloaderHelp(string imageResourceName, string text, string learnMoreUrl = "")
        {
            ImageResourceName = imageResourceName;
            Text = text;
            LearnMoreUrl = learnMoreUrl;
        }
    }
}
