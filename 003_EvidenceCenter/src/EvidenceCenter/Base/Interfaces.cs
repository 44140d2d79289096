/*
 * Delegate types for status, task, profile-update and progress callbacks. OnProgress carries an
 * operation name with a percentage, and OnShowStatus also says whether to show a wait cursor.
 */
using System.Diagnostics.CodeAnalysis;
using EvidenceCenter.Base.ArtifactPathes;
using EvidenceCenter.Base.Entities;

namespace EvidenceCenter.Base
{
  using Fennetor.IO.Driver.Interface;

  public delegate void OnShowStatus(string status, bool showWaitCursor);
  public delegate void OnHideStatus();
  public delegate void OnTaskStarted();
  public delegate void OnTaskCompleted(ITask completedTask);
  public delegate void OnUpdate(IProfile profile);
  public delegate void OnProgress(string operationName, int percents);
  public delegate void NoParametersDelegate();

}
