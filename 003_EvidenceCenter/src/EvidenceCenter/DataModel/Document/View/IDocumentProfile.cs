/*
 * Adds to a profile one lookup that returns a filterable property definition for a given name.
 */
using EvidenceCenter.Base;

namespace EvidenceCenter.DataModel.Document.View
{
	public interface IDocumentProfile : IProfile
	{
		MetaPropertyDefinition GetOrAddFiltrableProperty(string name);
	}
}
