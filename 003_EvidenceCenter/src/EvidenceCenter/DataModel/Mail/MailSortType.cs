/*
 * Sort orders for mail, each key in ascending then descending form, starting at 0.
 */
namespace EvidenceCenter.DataModel.Mail
{
	public enum MailSortType
	{
		ByImpAsc = 0,
		ByImpDesc,
		ByTimeAsc,
		ByTimeDesc,
		BySenderAsc,
		BySenderDesc,
		ByReceiverAsc,
		ByReceiverDesc,
		BySubjectAsc,
		BySubjectDesc
	}
}
