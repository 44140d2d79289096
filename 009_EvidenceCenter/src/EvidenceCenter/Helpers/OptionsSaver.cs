using System;
using System.IO;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Windows.Forms;
using EvidenceCenter.Helpers;
using EvidenceCenter.DataModel;
using Telerik.WinControls.UI;
namespace EvidenceCenter.Helpers
{
	internal sealed class OptionsSaver
	{
		private const string storageExtension = ".xml";
		private static string GetStorageFolder(bool caseLevel)
		{
			return !caseLevel ? AppDataHelper.OptionsStorageDirectory : CaseDataHelper.CurrentCaseOptionsStorageDirectory;
		}
		private static string GetStorageFile(string storageName, bool caseLevel)
		{
			// Only the text after the last dot names the file, so "A.B.FormOptions" and
			// "C.FormOptions" share one file; a name with no dot is used whole.
			string[] parts = storageName.Split('.');
			return Path.Combine(GetStorageFolder(caseLevel), parts[parts.Length - 1] + storageExtension);
		}
		/// <summary>
		/// Returns null when the file is absent, unreadable, not valid XML for the type, or fails
		/// Validate; callers must fall back to defaults.
		/// </summary>
		public static BaseOptions LoadOptions(string storageName, Type optionsType, bool caseLevel = false)
		{
			var f = GetStorageFile(storageName, caseLevel);
			if (!File.Exists(f))
				return null;
			try
			{
				using (var isf = new StreamReader(f))
				{
					// InvalidOperationException from Deserialize covers malformed or mismatched
					// XML, caught below.
					var formSerializer = new XmlSerializer(optionsType);
					var options = (BaseOptions)formSerializer.Deserialize(isf);
					if (!options.Validate() )
						return null;
					return options;
				}
			}
			catch (DirectoryNotFoundException)
			{
				return null;
			}
			catch (FileNotFoundException)
			{
				return null;
			}
			catch (InvalidOperationException)
			{
				return null;
			}
			catch (IOException)
			{
				return null;
			}
		}
		/// <summary>
		/// Stores under the short type name, which matches the last segment of the full name used
		/// by the saving overloads.
		/// </summary>
		public static T LoadOptions<T>(bool caseLevelOptions) where T : BaseOptions
		{
			return (T)LoadOptions(typeof(T).Name, typeof(T), caseLevelOptions);
		}
		public static T LoadOptions<T>(string storageName, bool caseLevelOptions) where T : BaseOptions
		{
			return (T)LoadOptions(storageName, typeof(T), caseLevelOptions);
		}
		/// <summary>
		/// Copies window settings from actual options object to options, then saves options
		/// </summary>
		/// <param name="options">options object containing needed values</param>
		/// <param name="form">form we're working with</param>
		public static void StoreOptions(BaseWindowOptions options, Form form)
		{
			// The full type name is the container; GetStorageFile keeps only its last segment.
			StoreOptions(options, form, options.GetType().ToString());
		}
		public static void StoreOptions(BaseWindowOptions options)
		{
			if (options == null)
				throw new ArgumentNullException("options");
			StoreContainerOptions(options, options.GetType().ToString());
		}
		/// <summary>
		/// Copies window settings from actual options object to options, then saves options to specified storage
		/// </summary>
		/// <param name="options">options object containing needed values</param>
		/// <param name="form">form we're working with</param>
		/// <param name="containerName">container name options are stored in</param>
		public static void StoreOptions(BaseWindowOptions options, Form form, string containerName)
		{
			if (options == null)
				throw new ArgumentNullException("options");
			if (form == null)
				throw new ArgumentNullException("form");
			BaseWindowOptions.CopyWindowSettings(options, form);
			// Written here: a background worker's write was cut off when the process ended right
			// after the window closed.
			StoreContainerOptions(options, containerName);
		}
		/// <summary>
		/// stores options
		/// </summary>
		/// <param name="options">implemented options to be stored</param>
		/// <param name="caseLevelOptions">optional flag to store case level options instead of global level options</param>
		public static void StoreContainerOptions(BaseOptions options, bool caseLevelOptions = false)
		{
			StoreContainerOptions(options, options.GetType().ToString(), caseLevelOptions);
		}
		/// <summary>
		/// stores options in specified container name
		/// </summary>
		/// <param name="options">implemented options to be stored</param>
		/// <param name="containerName">container name options are stored in</param>
		public static void StoreContainerOptions(BaseOptions options, string containerName, bool caseLevelOptions = false)
		{
			// Every failure inside is handed to SafeLoggedHandler, so callers never see a save
			// exception.
			ExceptionHelper.SafeLoggedHandler(() =>
			{
				if (options == null)
					throw new ArgumentNullException("options parameter shouldn't be null");
				var storeFolder = GetStorageFolder(caseLevelOptions);
				if (!Directory.Exists(storeFolder))
				{
					try
					{
						Directory.CreateDirectory(storeFolder);
					}
					catch (Exception)
					{
						// If the folder cannot be created the save is silently skipped.
						return;
					}
				}
				var startTime = DateTime.Now;
				// OnBeforeSave runs before serialization so the options can prepare their fields.
				options.OnBeforeSave();
				// FileMode.Create truncates any earlier file; FileShare.Read lets readers open it
				// while it is written.
				using (var isf = new FileStream(GetStorageFile(containerName, caseLevelOptions), FileMode.Create, FileAccess.Write, FileShare.Read))
				{
					var formSerializer = new XmlSerializer(options.GetType());
					formSerializer.Serialize(isf, options);
				}
				var time = DateTime.Now - startTime;
			});
		}
		/// <summary>
		/// Grid layouts are always global, never per case, and every error is swallowed.
		/// </summary>
		public static void StoreGridSettings(RadGridView grid, string containerName)
		{
			ExceptionHelper.SafeLoggedHandler(() =>
			{
				if (grid == null)
					return;
				var storeFolder = GetStorageFolder(false);
				try
				{
					if (!Directory.Exists(storeFolder))
						Directory.CreateDirectory(storeFolder);
					var fileName = GetStorageFile(containerName, false);
					grid.SaveLayout(fileName);
				}
				catch (Exception)
				{
				}
			});
		}
		/// <summary>
		/// A missing or unreadable layout leaves the grid as it is.
		/// </summary>
		public static void LoadGridSettings(RadGridView grid, string storageName)
		{
			if (grid == null)
				return;
			var fileName = GetStorageFile(storageName, false);
			if (!File.Exists(fileName))
				return;
			try
			{
				grid.LoadLayout(fileName);
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Unlike GetStorageFile, the name is used as given without splitting on dots.
		/// </summary>
		internal static string OptionsFile(string fileName, bool caseLevelOptions = false)
		{
			return Path.Combine(GetStorageFolder(caseLevelOptions), fileName + storageExtension);
		}
	}
}
