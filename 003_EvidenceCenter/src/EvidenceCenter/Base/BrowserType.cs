/*
 * Lists browsers and browser-like history sources, each pinned to an explicit number.
 */
namespace EvidenceCenter.Base
{
    public enum BrowserType
    {
        /// <summary>
        /// Values run from 0 to 20 without gaps. Firefox3 and InternetExplorer10 are separate from
        /// Firefox and InternetExplorer, and the Android and iPhone variants each get their own
        /// value.
        /// </summary>
        InternetExplorer = 0,
        Firefox = 1,
        Opera = 2,
        Firefox3 = 3,
        Chrome = 4,
        Safari = 5,
        InternetExplorer10 = 6,
        AndroidBrowser = 7,
        AndroidFirefox = 8,
        AndroidDolphin = 9,
        AndroidMaxthon = 10,
        AndroidBaidu = 11,
        AndroidMercury = 12,
        AndroidOpera = 13,
        AndroidDownloads = 14,
        AdobeFlash = 15,
        IPhoneDolphin = 16,
        IPhoneFirefox = 17,
        IPhoneMaxthon = 18,
        IPhoneMercury = 19,
        IPhoneOpera = 20,
    }
}
