namespace Fennetor.Core.Logging
{
	/// <summary>
	/// Logger shared by the application layers. It has exactly the members of the IO layer logger,
	/// so any basic logger can be handed to IO code as it is.
	/// </summary>
	public interface IBasicLogger : Fennetor.IO.Driver.IIoLogger
	{
	}
}
