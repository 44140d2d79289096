/*
 * Kinds of link between contacts: call, voice mail, SMS, conversation, e-mail, contact list or
 * data source.
 */
namespace EvidenceCenter.Base.Entities
{
  using EvidenceCenter.Base.Analyzers.Messenger;
  using EvidenceCenter.Base.Geolocation;
  using Fennetor.IO.Driver.Interface;
  using System.Diagnostics.CodeAnalysis;
  using EvidenceCenter.Base.ArtifactPathes;

  public enum ContactConnectionType
  {
    Call,
    VoiceMail,
    Sms,
    Conversation,
    Email,
    Contacts,
    Datasource
  }
}
