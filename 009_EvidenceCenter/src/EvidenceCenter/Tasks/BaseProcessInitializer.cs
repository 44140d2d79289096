/*
 * Settings carried into a child process by protobuf-net. The parent builds them with the isDefault
 * constructor, and Initialize in the child applies the folders and starts logging. Subclasses
 * extend the contract through the include tags.
 */
using System;
using EvidenceCenter.Acquisition.DiskImager;
using EvidenceCenter.Acquisition.MobileImager;
using EvidenceCenter.ApplicationClient;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel;
using ProtoBuf;

namespace EvidenceCenter.Tasks
{
	[ProtoContract]
	[ProtoInclude(600, typeof(DiskImagerProcessInitializer))]
	[ProtoInclude(700, typeof(MobileDeviceImagerProcessInitializer))]
	public abstract class BaseProcessInitializer : IProcessInitializable, IDisposable
	{
		[ProtoMember(10, Name = "AppDataFolder")] private readonly string appDataFolder;
		[ProtoMember(21, Name = "DbModelRootDir")] private readonly string dbModelRootDir;
		[ProtoMember(2, Name = "CaseDataFolder")] protected string CaseDataFolder;
		[ProtoMember(7, Name = "LogFile")] public string LogFile { get; set; }

		public BaseProcessInitializer()
		{
		}

		/// <summary>
		/// isDefault is not read; all three folders start as the app-data root.
		/// </summary>
		public BaseProcessInitializer(bool isDefault)
		{
			appDataFolder = AppDataHelper.AppDataRootFolder;
			CaseDataFolder = appDataFolder;
			dbModelRootDir = appDataFolder;
		}

		/// <summary>
		/// Sets the app-data root before initializing logging in the case folder; the base version
		/// always returns true.
		/// </summary>
		public virtual bool Initialize()
		{
			ApplicationEnvironment.CurrentApplicationName = "Child Process";
			AppDataHelper.SetAppDataRootFolder(appDataFolder, dbModelRootDir, false);
			Program.InitLogEngine(CaseDataFolder, LogFile);
			return true;
		}

		public void RegisterSingleSource(int diskId)
		{
		}

		public void RegisterSingleSource(IDisk disk)
		{
		}

		public virtual void Dispose()
		{
		}
	}
}
