/*
 * Mail analyzer contract: a progress-reporting analyzer that names its mail client kind and lists
 * the mail profiles it finds installed.
 */
namespace EvidenceCenter.Base.Analyzers.Mail
{
  using EvidenceCenter.Base;
  using EvidenceCenter.Base.Notifications;
  using System.Collections.Generic;
  using Fennetor.Core;

  public interface IMailAnalyzer : global::IAnalyzer, IObservableProgress
  {
    MailClientType MailClientType { get; }

    IEnumerable<IMailProfile> GetInstalledProfiles();
  }
}
