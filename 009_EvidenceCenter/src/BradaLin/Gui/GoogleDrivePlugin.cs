using System.Collections.Generic;
using EvidenceCenter.Acquisition.CloudImager.CloudPluginInterface;

namespace BradaLin.Gui
{
	/// <summary>
	/// Plugin entry for Google Drive, exposing a single GoogleDriveProtocol built fresh on each
	/// read.
	/// </summary>
	internal sealed class GoogleDrivePlugin : CloudPlugin
	{
		public const string Name = "Google Drive";

		public IList<Protocol> Protocols
		{
			get
			{
				return new List<Protocol>
					{
						new GoogleDriveProtocol()
					};
			}
		}

        public string CloudName
		{
			get
			{
				return Name;
			}
		}
	}
}
