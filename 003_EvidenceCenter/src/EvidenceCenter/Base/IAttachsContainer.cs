/*
 * Describes an item that carries attachments: a presence flag, a read-only list of attached file
 * records, and their paths built against an output folder.
 */
using System.Collections.ObjectModel;

namespace EvidenceCenter.Base
{
    public interface IAttachsContainer
    {
        bool HasAttachment { get; }

        ReadOnlyCollection<IDbFile> Attachs { get; }

        string GetAttachPaths(string outputFolder);
    }
}
