/*
 * Names the two kinds of payment record: a saved favorite and a blockchain payment.
 */
namespace EvidenceCenter.DataModel.ApplicationData
{
	public enum PaymentType
	{
		PaymentFavorite,
		BlockchainPayment
	}
}
