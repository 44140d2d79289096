/*
 * Describes raw mail data with an id, a length, its first byte and reads capped by an upper limit.
 */
namespace EvidenceCenter.DataModel.Mail
{
	public interface IMailSource
	{
		int Id { get; }
		void SetData(int mailProfileId, byte[] data);
		byte FirstByte { get; }
		byte[] GetData(int upperLimit);
		long Length { get; }
		int MailId { get; set; }
	}
}
