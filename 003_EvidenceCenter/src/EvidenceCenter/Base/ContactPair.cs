/*
 * Plain mutable holder that pairs a FromUin string with a ToUin string.
 */
using Fennetor.Core;
using EvidenceCenter.Base.Entities;
namespace EvidenceCenter.Base
{
    public sealed class ContactPair
    {
        public string FromUin { get; set;}
        public string ToUin { get; set; }
    }
}
