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
  /// are numbered implicitly, so add new ones at the end; the names after each member are other
  /// names of the same value.
  /// </summary>
  public enum TaskStatus
  {
    NotStarted,
    Pending = NotStarted,
    Scheduled = NotStarted,

    InProcess,
    Active = InProcess,
    InProgress = InProcess,
    /// <summary>
    /// The status was never set to a result, so the task still reads as in process.
    /// </summary>
    Unknown = InProcess,

    Success,
    Succesful = Success,
    Successful = Success,
    Succeded = Success,

    Failure,
    Failed = Failure,

    Errors,
    FinishedWithErrors = Errors,
    CompletedWithErrors = Errors,

    Canceled,
    Cancelled = Canceled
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

    Unmanaged,

    Servicing,

    Analysis,

    Cloud,

    MobileBackup
  }
}
