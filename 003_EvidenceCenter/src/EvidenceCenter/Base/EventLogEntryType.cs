/*
 * Severity and audit kinds of event log entries, pinned to the values 0 through 6.
 */
namespace EvidenceCenter.Base
{
	public enum EventLogEntryType
	{
		Information = 0,
		Warning = 1,
		Error = 2,
		Critical = 3,
		SuccessAudit = 4,
		FailureAudit = 5,
		Unknown = 6
	}
}
