/*
 * Describes a carved data column as a value pairing a Guid identifier with a name and description.
 */
using System;

namespace EvidenceCenter.Base
{
	public struct CarvedColumnDescr
	{
		public Guid Guid;
		public string Name;
		public string Description;

		public CarvedColumnDescr(Guid guid, string name, string description)
		{
			Guid = guid;
			Name = name;
			Description = description;
		}

	}

}
