using System;
using System.Text;
using EvidenceCenter.Base.Db;
using EvidenceCenter.Base.Helpers;
using EvidenceCenter.Base.Threading;

namespace EvidenceCenter.Base
{
	/// <summary>
	/// The instance of class represents envirnoment of the current Evidence Center applciation.
	/// </summary>
	public static class ApplicationEnvironment
	{
		/// <summary>
		/// Global logger.
		/// </summary>
		public static ITaskLogger GlobalLog { get; set; }
		/// <summary>
		/// These loggers are null until assigned, and readers here do not guard against that.
		/// </summary>
		public static ITaskLogger AppLog { get; set; }
		public static ITaskLogger ScriptingLog { get; set; }
		public static ITaskLogger CommunityGraphLog { get; set; }

		/// <summary>
		/// Features manager instance for global check
		/// </summary>
		public static IFeaturesManager FeaturesManager { get; set; }

		private static ITaskManager taskManager;

		public static ITaskManager TaskManager
		{
			get
			{
				return taskManager;
			}
			set
			{
				taskManager = value;
			}
		}
		public static IObjectModelFabric ObjectModelFabric
		{
			get;
			set;

		}

		public static DatabaseInstance MainDbInstance;
		public static DatabaseInstance TimelineDbInstance;
		public static DatabaseInstance CarvedDataDbInstance;
		public static DatabaseInstance MailDbInstance;
		public static DatabaseInstance DistributedTasksDbInstance;
		public static DatabaseInstance AggregatedDataDbInstance;
		public static DatabaseInstance CommonDbInstance;
		public static DatabaseInstance SocialGraphDbInstance;

		public static Action SetThreadCultureHandler;

		public static Func<IProfile, IAnalyzer> AnalyzerPerProfileCreator;

		public static IProtectionFilter ProtectionHelper;
		/// <summary>
		/// Used for the indexer for languages without encoding settings
		/// </summary>
		public static Encoding DefaultEncoding;

		#region Case

		/// <summary>
		/// Current case
		/// </summary>
		public static ICase CurrentCase { get; set; }

		/// <summary>
		/// Shortcut access to current case Id. Null point exception will be thrown if there is no case in the environment
		/// </summary>
		public static int CurrentCaseId
		{
			// This throws NullReferenceException while CurrentCase is null.
			get { return CurrentCase.Id; }
		}

		#endregion


		public static Func<IPartition, string> GetMountPointFunc;

		#region Multiple applications support

		public static string CurrentApplicationName { get; set; }

		public static bool IsChildProcess
		{
			get
			{
				// A non-empty application name is what marks this process as a child; both null
				// and empty mean the main process.
				return !string.IsNullOrEmpty(CurrentApplicationName);
			}
		}

		#endregion

		#region Thread environment settings

		/// <summary>
		/// Sets culture settings to current thread.
		/// </summary>
		public static void SetThreadCulture()
		{
			if ( SetThreadCultureHandler != null )
				SetThreadCultureHandler();
		}

		/// <summary>
		/// Create analyzer for profile. Note: profile can be null if creating the merge analyzer.
		/// </summary>
		/// <param name="profile"></param>
		/// <returns></returns>
		public static IAnalyzer CreateAnalyzer(IProfile profile)
		{
			// A missing creator yields null instead of throwing, so callers must handle a null
			// analyzer.
			if ( AnalyzerPerProfileCreator == null )
				return null;
			return AnalyzerPerProfileCreator( profile );
		}

		#endregion

		#region Damagedness

		/// <summary>
		/// add mountpoint for old storage drivernames and 5digit fs codes for file paths in TLS, binding, data acquisition
		/// </summary>
		/// <param name="partition"></param>
		/// <returns></returns>
		public static string GetMountPoint(IPartition partition)
		{
			if (GetMountPointFunc == null)
				return string.Empty;
			// Both an unset function and a null result become an empty string.
			return GetMountPointFunc(partition) ?? string.Empty;
		}
		#endregion
	}
}
