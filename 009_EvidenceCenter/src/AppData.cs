using System;
using EvidenceCenter.Base;
using EvidenceCenter.Helpers;
using TaskLogger = EvidenceCenter.TaskLogger;

/// <summary>
/// The main program's data folders: the app data root (options, logs) and the folder of the
/// application logs. Nothing here writes a log, since no log exists yet when it is created.
/// </summary>
internal sealed class AppData
{
	private readonly BrandManager brandManager;

	/// <summary>
	/// Portable editions keep their data in the application folder, the others under the user's
	/// application data folder. The root is created here; when that fails it is empty.
	/// </summary>
	public AppData(IFeaturesManager featuresManager, BrandManager brandManager)
	{
		this.brandManager = brandManager;
		var root = featuresManager.IsPortable ? Fennetor.IO.Path.ApplicationFolder : brandManager.DefaultAppDataRootDir;
		try
		{
			System.IO.Directory.CreateDirectory(root);
			AppDataRootFolder = root;
			AppLogsFolder = CaseDataHelper.GetLogFolderForRoot(root);
		}
		catch (Exception)
		{
			AppDataRootFolder = string.Empty;
			AppLogsFolder = string.Empty;
		}
	}

	/// <summary>
	/// Root of options and logs; empty when it could not be created.
	/// </summary>
	public string AppDataRootFolder { get; private set; }

	/// <summary>
	/// Folder of the application logs under the root; empty with an empty root.
	/// </summary>
	public string AppLogsFolder { get; private set; }

	/// <summary>
	/// Log file "name" in the logs folder, headed with the product name and build.
	/// </summary>
	public ITaskLogger CreateAppLogger(string name)
	{
		return new TaskLogger(TaskLogger.GetLogFullFilePathForFolder(AppLogsFolder, name), BrandManager.ProductFullNameWithBuild);
	}
}
