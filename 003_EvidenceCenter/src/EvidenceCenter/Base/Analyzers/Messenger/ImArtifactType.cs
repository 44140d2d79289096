namespace EvidenceCenter.Base.Analyzers.Messenger
{
  using EvidenceCenter.Base.Entities;
  using EvidenceCenter.Base.Geolocation;
  using Fennetor.Core;
  using Fennetor.IO.Driver.Interface;
  using EvidenceCenter.Base;
  using System.Diagnostics.CodeAnalysis;

  /// <summary>
  /// Members are numbered implicitly, in the order declared. Adding one anywhere but at the end
  /// shifts every member after it.
  /// </summary>
  public enum ImArtifactType
  {
    /// <summary>Messenger message</summary>
    Message,

    /// <summary>Files transfer between two network users</summary>
    FileTransfer,

    /// <summary>Calling between messenger users</summary>
    Call,

    /// <summary>Incoming messenger user mail</summary>
    VoiceMail,

    /// <summary>Pictures transferring between messanger users</summary>
    PictureTransfer,

    /// <summary>Messenger chat item</summary>
    Chat,

    /// <summary>
    /// Members without a summary are numbered in the same way.
    /// </summary>
    Sms,

    /// <summary>Game invitation start request</summary>
    GameInvitation,

    /// <summary>Contact request</summary>
    ContactListAction,

    Url,

    Other,

    VideoCall,

    StatusChange,

    Preference,

    Boorkmark,

    Favorites,

    GeoLocation,

    VideoTransfer
  }
}
