namespace EvidenceCenter.Base
{
	/// <summary>
	/// Device or data profile that artifacts are carved or extracted from.
	/// </summary>
	public interface IDeviceKeyAbstraction : IKeyAbstraction
	{
	}

	/// <summary>
	/// Item that belongs to a profile.
	/// </summary>
	public interface IProfileItemKeyAbstraction : IKeyAbstraction
	{
	}

	/// <summary>
	/// Item that belongs to a stored file.
	/// </summary>
	public interface IDbFileItemKeyAbstraction : IKeyAbstraction
	{
	}

	/// <summary>
	/// Item counted and listed in the case overview.
	/// </summary>
	public interface IOverviewItem
	{
	}

	/// <summary>
	/// Object whose long operations report progress.
	/// </summary>
	public interface IObservableProgress
	{
	}

	/// <summary>
	/// Profile of a file kind, e.g. cloud files.
	/// </summary>
	public interface IFileProfile
	{
	}

	/// <summary>
	/// Profile of a mail client.
	/// </summary>
	public interface IMailProfile
	{
	}

	/// <summary>
	/// Item that refers to a web link.
	/// </summary>
	public interface ILink
	{
	}

	/// <summary>
	/// Payment made through an application.
	/// </summary>
	public interface IPayment
	{
	}

	/// <summary>
	/// Result of a malware scan of a volume.
	/// </summary>
	public interface IMalwareAnalysisResult
	{
	}

	/// <summary>
	/// Property a filter can be built on.
	/// </summary>
	public interface IFilterProperty
	{
	}

	/// <summary>
	/// Registry hive file that registry artifacts are read from.
	/// </summary>
	public interface IRegistryFile
	{
	}
}
