/*
 * Encodes the partition with toybox base64 and first checks that toybox responds before sending
 * the dd pipeline.
 */
using System.Collections.Generic;
using System.Linq;
using EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.AdbMessages;
using EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.Sync;

namespace EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.RootAcquisition
{
	class ToyboxBase64DeviceImager : Base64DeviceImager
	{
		public override IEnumerable<byte[]> CreateImage( AndroidDevice androidDevice, string partitionName )
		{
			// The name is single-quoted, with each ' escaped as '\'', and dd's stderr is discarded
			// so only encoded data reaches the shell output.
			return MakeDDImageUsingBase64( androidDevice, $"dd if='{partitionName?.Replace( "'", "'\\''" )}' 2>/dev/null | toybox base64" );
		}

		protected override bool CheckHasNecessaryCommand( AdbConnection connection )
		{
			connection.WriteLine( "toybox" );
			var possibleBusyboxResponse = ShellConnection.ReadOneStringUntilTimeout( connection );
			// Passes unless the reply contains "not found" and does not mention base64.
			return !possibleBusyboxResponse.Contains( "not found" ) || possibleBusyboxResponse.Contains( "base64" );
		}

		public override string MethodName => "ToyboxBase64Imager";
	}
}
