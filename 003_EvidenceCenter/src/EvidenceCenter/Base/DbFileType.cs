/*
 * Categories of files recorded in the file table.
 */
namespace EvidenceCenter.Base
{
    public enum DbFileType
    {
        /// <summary>
        /// Implicit values run from Picture = 1 to RegistryFile = 14, Common is fixed at 255, and 0
        /// is unnamed.
        /// </summary>
        Picture = 1,
        Document,
        EncryptedFile,
        FileLink,
        Video,
        SystemEventLog,
        Preview,
        MimeMail,
        CloudFile,
        MsgMail,
        ThumbnailContainer,
        PrefetchFile,
        OriginFile,
        RegistryFile,
        Common = 255,
    }
}
