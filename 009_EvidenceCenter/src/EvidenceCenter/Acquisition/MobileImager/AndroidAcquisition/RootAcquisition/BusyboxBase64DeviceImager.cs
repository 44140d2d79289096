/*
 * Encodes the partition with busybox base64 and first checks that busybox is present by running it
 * and reading one response.
 */
using System.Collections.Generic;
using System.Linq;
using EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.AdbMessages;
using EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.Sync;

namespace EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.RootAcquisition
{
	class BusyboxBase64DeviceImager : Base64DeviceImager
	{
		public override IEnumerable<byte[]> CreateImage( AndroidDevice androidDevice, string partitionName )
		{
			// Single quotes are escaped as '\'' so the name reaches dd literally, and stderr goes
			// to /dev/null so dd's statistics stay out of the encoded stream.
			return MakeDDImageUsingBase64( androidDevice, $"dd if='{partitionName?.Replace( "'", "'\\''" )}' 2>/dev/null | busybox base64" );
		}

		protected override bool CheckHasNecessaryCommand( AdbConnection connection )
		{
			connection.WriteLine( "busybox" );
			var possibleBusyboxResponse = ShellConnection.ReadOneStringUntilTimeout( connection );
			// Accepted unless the reply says "not found" without also mentioning base64.
			return !possibleBusyboxResponse.Contains( "not found" ) || possibleBusyboxResponse.Contains( "base64" );
		}

		public override string MethodName => "BusyboxBase64Imager";
	}
}
