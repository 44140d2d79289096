namespace EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.Sync
{
	/// <summary>
	/// One packet of a sync reply, filled from its header and then its data.
	/// </summary>
	public interface ISyncPacket
	{
		void SetHeader(byte[] header);
		void SetData(byte[] data);
	}
}
