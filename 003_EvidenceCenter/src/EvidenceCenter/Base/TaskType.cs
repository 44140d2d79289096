namespace EvidenceCenter.Base
{
  using System.Diagnostics.CodeAnalysis;
  using EvidenceCenter.Base.Analyzers;
  using Fennetor.IO;
  using Fennetor.IO.Driver.Interface;
  using EvidenceCenter.Base.Nodes;
  using Fennetor.Core;

  /// <summary>
  /// NotStarted and InProcess are states before or during a run. The others are results. Members
  /// are numbered implicitly, so add new ones at the end.
  /// </summary>
  public enum TaskStatus
  {
    NotStarted,

    InProcess,

    Success,

    Failure,

    Errors,

    Canceled
  }

  /// <summary>
  /// The kind of work a task does. Members are numbered implicitly.
  /// </summary>
  public enum TaskType
  {
    CreateProfile,

    ExtractData,

    SimpleTask,

    DeleteData,

    Unmanaged
  }
}
