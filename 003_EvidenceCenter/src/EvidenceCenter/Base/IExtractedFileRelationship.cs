/*
 * Records that a file belongs to a group, with a UTC time, a flag for the smallest member, and
 * Save.
 */
using System;

namespace EvidenceCenter.Base
{
	public interface IExtractedFileRelationship
	{
		long DbFileId { get; }
		long GroupId { get; }
		DateTime DateTimeUtc { get; }
		bool IsSmallest { get; }


		void Save();
	}
}
