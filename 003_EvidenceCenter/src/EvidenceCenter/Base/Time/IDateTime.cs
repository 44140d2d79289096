/*
 * Declares one conversion of some time value to a UTC DateTime.
 */
using System;

namespace EvidenceCenter.Base.Time
{
	public interface IDateTime
	{
		DateTime asDateUtc();
	}
}
