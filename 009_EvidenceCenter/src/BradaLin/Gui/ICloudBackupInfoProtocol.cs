using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using BradaLin.ICloud.MobileBackup;
using EvidenceCenter.Acquisition.CloudImager;
using EvidenceCenter.Acquisition.CloudImager.CloudPluginInterface;
using EvidenceCenter.Acquisition.CloudImager.ICloudPlugin;
using EvidenceCenter.Properties;
using Fennetor.IO.Driver;

namespace BradaLin.Gui
{
	/// <summary>
	/// Lists the devices that have iCloud backups, signing in with an Apple ID and password.
	/// </summary>
	internal sealed class ICloudBackupInfoProtocol : Protocol
	{
		public override IList<AuthenticationMethodInfo> AuthenticationMethods
		{
			get
			{
				return new List<AuthenticationMethodInfo>
						   {
							   new AuthenticationMethodInfo
								   {
									   Key = "Login/Password",
									   DisplayName = Terms.LoginPassword 
								   }
						   };
			}
		}

		public override IList<ProtocolCapabilityInfo> Capabilities
		{
			get
			{
				return new List<ProtocolCapabilityInfo>
						   {
							   new ProtocolCapabilityInfo(@"Devices with backup", Terms.CloudCapabilityDevicesWithBackup, null, false, null)
						   };
			}
		}

		public override Control AuthenticationControl(string authenticationMethod)
		{
			// The same login/password control is returned for any method key, since only one
			// method is offered.
			return new LoginPasswordControl(null, null);
		}

	    public override async Task<object> Execute(string targetDirectory, ProtocolSettings protocolSettings, CancellationToken cancellationToken, IIoLogger log)
		{
			// The settings must be LoginPasswordAuthenticationSettings; for any other type the
			// as-cast yields null and the next line throws.
			var loginPasswordSettings = protocolSettings.AuthenticationSettings as LoginPasswordAuthenticationSettings;
		    string appleId, password;
		    appleId = loginPasswordSettings.Login;
		    password = loginPasswordSettings.Password;

		    Log = log;
		    var downloader = new MobileBackupDownloader(cancellationToken);
		    AddDownloader(downloader);
		    var context = new BackupInfoDownloaderSettings
		    {
		        AppleId = appleId,
		        Password = password
		    };

		    // Returns the list of device snapshots itself rather than an image.
		    IList<DeviceSnapshot> backupList = await downloader.DownloadBackupInfo(context);
			return backupList;
		}
	}
}
