/*
 * Yes or no flag for whether an item has geolocation data.
 */
namespace EvidenceCenter.Base
{
    /// <summary>
    /// Yes is 1 and No is 2, so the default value 0 matches neither.
    /// </summary>
    public enum HasGeoDataEnum
    {
        Yes = 1,
        No
    }
}
