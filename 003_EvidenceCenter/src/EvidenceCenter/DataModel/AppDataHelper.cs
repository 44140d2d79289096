/*
 * Resolves application folder paths and manages the options folder under the app data root.
 * OptionsStorageDirectory and DefaultExportFolder are recomputed on every read from
 * Configuration.AppDataRootDir, so they follow whatever root Configuration holds after
 * SetAppDataRootFolder passes its arguments to InitializeAppLayer.
 */
using System.IO;
using Fennetor.IO;

namespace EvidenceCenter.DataModel
{
    public static class AppDataHelper
    {
        #region Constatns

        private const string OptionsFolderName = "Options";
        private const string ResourcesFolderName = "Resources";
        private const string DefaultExportFolderName = "Reports";

        #endregion

        public static void SetAppDataRootFolder(string folder, string dbModelRootDir, bool isScriptEnvirounment = false)
        {
            Configuration.InitializeAppLayer(folder, dbModelRootDir, isScriptEnvirounment);
        }

        public static string OptionsStorageDirectory
        {
            get { return System.IO.Path.Combine(AppDataRootFolder, OptionsFolderName); }
        }

        public static string ResourcesFolder
        {
			get
			{
				// The resources folder does not depend on the app data root. It sits under the
				// executable folder in read-only mode and under the application folder otherwise.
				var containerFolder = Base.ApplicationEnvironment.FeaturesManager.IsReadOnly
										  ? Fennetor.IO.Path.ApplicationExecutableFolder
										  : Fennetor.IO.Path.ApplicationFolder;
				var ret = System.IO.Path.Combine(containerFolder, ResourcesFolderName);
				return ret;
			}
        }

        public static string DefaultExportFolder
        {
            get { return System.IO.Path.Combine(AppDataRootFolder, DefaultExportFolderName); }
        }

        public static string AppDataRootFolder
        {
            get { return Configuration.AppDataRootDir; }
        }

        public static void CopyOptions(string destinationDir)
        {
            // Note: it's better for problems with options folder will not block App launch flow.
            //  we just ignore such problems.
            Base.Helpers.ExceptionHelper.SafeLoggedHandler(
                Base.ApplicationEnvironment.GlobalLog,
                () =>
                    {
                        // EnsureExistence returns the path it prepared, and that path becomes the
                        // copy target "<destinationDir>\Options".
                        string copyOutputDirectory = Fennetor.IO.Directory.EnsureExistence(System.IO.Path.Combine(destinationDir, OptionsFolderName));
                        Fennetor.IO.Directory.Copy(OptionsStorageDirectory, copyOutputDirectory, true);                        
                    });            
        }

        public static void CleanupOptionsFolder()
        {
            // This works on the current OptionsStorageDirectory, so it acts on whichever app data
            // root is configured when it is called.
            FileHelper.DeleteAllFiles(OptionsStorageDirectory);
        }
    }
}
