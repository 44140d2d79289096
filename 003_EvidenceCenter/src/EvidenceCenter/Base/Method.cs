/*
 * Attachment methods, from none through by-value and by-reference forms to embedded message and
 * OLE.
 */
namespace EvidenceCenter.Base
{
  public enum Method
  {
    NoAttachement = 0,
    AttachByValue = 1,
    AttachByReference = 2,
    AttachByRefResolve = 3,
    AttachByRefOnly = 4,
    EmbeddedMessage = 5,
    OLE = 6
  }
}
