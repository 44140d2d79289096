/// <summary>
/// A key abstraction that also reports which messenger type it belongs to.
/// </summary>
public interface IImKeyAbstraction : IKeyAbstraction
{
	EvidenceCenter.Base.Analyzers.Messenger.MessengerType MessengerType { get; }
}
