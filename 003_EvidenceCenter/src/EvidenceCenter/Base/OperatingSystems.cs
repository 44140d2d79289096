using System;

namespace EvidenceCenter.Base
{
	/// <summary>
	/// Operating systems an analyzer supports; several can be combined.
	/// </summary>
	[Flags]
	public enum OperatingSystems
	{
		Windows = 1,
		Mac = 2,
		Linux = 4,
		Android = 8,
		iOS = 16,
		BlackBerry = 32
	}

	/// <summary>
	/// Whether an analyzer reads a stored image or a live system.
	/// </summary>
	public enum AnalysisType
	{
		None,
		Live
	}
}
