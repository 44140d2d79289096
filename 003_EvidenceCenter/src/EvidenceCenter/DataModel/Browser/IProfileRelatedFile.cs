/*
 * Describes a file found for a profile: its path, its browser artifact type and the profile it
 * belongs to.
 */
using EvidenceCenter.Base;

namespace EvidenceCenter.DataModel.Browser
{
	public interface IProfileRelatedFile
	{
		string Path { get; }
		BrowserArtifactType BrowserArtifactType { get; }
		IProfile Profile { get; }
	}
}
