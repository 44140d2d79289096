namespace EvidenceCenter.Base
{
	/// <summary>
	/// Mail message; its subject names it in artifact paths.
	/// </summary>
	public interface IMail : IKeyAbstraction
	{
		string Subject { get; }
	}

	/// <summary>
	/// Mail folder; its name names it in artifact paths.
	/// </summary>
	public interface IMailFolder : IKeyAbstraction
	{
		string Name { get; }
	}
}
