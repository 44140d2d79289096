/*
 * Gender of a person, with Unknown as the default 0.
 */
namespace EvidenceCenter.Base
{
    public enum GenderType
    {
        Unknown = 0,
        Male = 1,
        Female = 2
    }
}
