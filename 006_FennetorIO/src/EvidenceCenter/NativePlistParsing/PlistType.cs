/*
 * Three choices of plist encoding: Auto, Binary and Xml.
 */
namespace EvidenceCenter.NativePlistParsing
{
    public enum PlistType
    {
        Auto, Binary, Xml
    }
}
