/*
 * Browser analyzer contract: a general analyzer that reports progress and names the browser kind
 * it handles.
 */
namespace EvidenceCenter.Base.Analyzers.Browsers
{
  using EvidenceCenter.Base;
  using EvidenceCenter.Base.Notifications;
  using Fennetor.Core;
  using Fennetor.IO.Driver.Interface;

  public interface IBrowserAnalyzer : global::IAnalyzer, IObservableProgress 
	{
    BrowserType BrowserType { get; }
	}
}
