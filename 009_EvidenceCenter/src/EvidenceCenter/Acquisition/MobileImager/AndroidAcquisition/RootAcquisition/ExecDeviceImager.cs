/*
 * Streams a partition's raw dd output through an exec connection opened with su. The bytes are
 * passed on unmodified and lazily, so the connection opens on enumeration and closes when
 * enumeration ends.
 */
using System.Collections.Generic;
using EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.AdbMessages;
using EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.Sync;
using EvidenceCenter.Helpers;

namespace EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.RootAcquisition
{
	public class ExecDeviceImager : IRootedDeviceImager
	{
		public IEnumerable<byte[]> CreateImage( AndroidDevice androidDevice, string partitionName )
		{
			androidDevice.CheckAuthorization( true, true );
			using ( var connection = OpenMessage.OpenConnectionForce( androidDevice, OpenMessage.CreateOpenExecConnectionMessage( "su " ), 3 ) )
			{
				// dd's stderr goes to /dev/null so its transfer summary is not mixed into the
				// image bytes.
				connection.WriteLine( $"dd if='{partitionName?.Replace( "'", "'\\''" )}' 2>/dev/null" );
				foreach ( var data in ShellConnection.ReadUntilTimeout( connection ) )
				{
					yield return data;
				}
			}
		}

		public string MethodName => "ExecImager";
	}
}
