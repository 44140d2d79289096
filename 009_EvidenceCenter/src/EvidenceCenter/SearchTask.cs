/*
 * Declares an empty sealed class whose parameterless constructor does nothing.
 */
using EvidenceCenter;
using System.Windows.Forms;
using EvidenceCenter.Base.Db;
using EvidenceCenter.DataModel;
using EvidenceCenter.Forms;
using EvidenceCenter.Forms.Acquisition;
namespace EvidenceCenter
{
	internal sealed class SearchTask
	{
		public SearchTask()
		{
		}
	}
}
