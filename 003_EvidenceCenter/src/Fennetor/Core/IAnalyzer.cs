namespace Fennetor.Core
{
	/// <summary>
	/// Marks a class as an analyzer that reads one kind of data.
	/// </summary>
	public interface IAnalyzer
	{
	}
}
