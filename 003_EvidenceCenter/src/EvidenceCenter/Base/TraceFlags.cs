/*
 * String constants for trace switches: general tracing, I/O tracing, and the trace mutex name.
 */
using System.Diagnostics.CodeAnalysis;

namespace EvidenceCenter.Base
{
  public static class TraceFlags
  {
    public const string GeneralTrace = "-trace";

    public const string IoTrace = "-trace-versatile";

    public const string TraceMutexName = "-trace-event";
  }
}
