/*
 * Describes a message attachment: its short and long file names, size, method, MIME type and
 * stored location relative to the case data, plus integer ids that tie it to a profile, mail,
 * conversation and contact.
 */
using EvidenceCenter.Base.ArtifactPathes;
using EvidenceCenter.Base.Entities;

namespace EvidenceCenter.Base
{
    public interface IAttachment : IArtifactPathProvider, IKeyAbstraction
    {        
        ulong Id2 { get;}
                 
        string FileName { get;}
        
        string LongFileName { get;}
        
        /// <summary>
        /// Size is an int, so it holds values only up to 2,147,483,647.
        /// </summary>
        int Size { get;}

        Method Method { get;}

        string MimeType { get;}

        int ProfileId { get; }

        string CaseDataRelativeFileLocation { get;}

        int MailId { get; }

        int ConversationId { get; }

        int ContactId { get; }
    }
}
