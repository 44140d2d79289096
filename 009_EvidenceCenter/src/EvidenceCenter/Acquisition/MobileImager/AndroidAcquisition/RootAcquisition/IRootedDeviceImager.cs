using System.Collections.Generic;

namespace EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.RootAcquisition
{
	/// <summary>
	/// One way of reading a partition of a rooted phone.
	/// </summary>
	public interface IRootedDeviceImager
	{
		/// <summary>
		/// The partition's bytes, piece by piece.
		/// </summary>
		IEnumerable<byte[]> CreateImage(AndroidDevice androidDevice, string partitionName);

		string MethodName { get; }
	}
}
