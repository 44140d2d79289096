/*
 * Extends a file profile with the cloud service and platform of its files.
 */
using EvidenceCenter.Base;

namespace EvidenceCenter.DataModel.Cloud.Interface
{
	public interface ICloudFileProfile : IFileProfile
	{
		CloudFileType CloudFileType { get; }
	}
}
