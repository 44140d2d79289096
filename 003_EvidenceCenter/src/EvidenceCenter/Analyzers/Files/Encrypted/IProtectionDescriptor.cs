/*
 * Classifies protected or encrypted files by document type and by how hard they are to unprotect,
 * and defines the read-only descriptor an analyzer reports for one file. The descriptor gives the
 * detected type with free-text details, whether protection is present, the complexity level, an
 * MD5 string, and lists of protection features and recovery options.
 */
using System;
using System.Collections.Generic;
using EvidenceCenter.Base.ArtifactPathes.Modes;

namespace EvidenceCenter.Analyzers.Files.Encrypted
{
    /// <summary>
    /// Members before PasswordHash take implicit values counting up from NotRecognized = 0, so Pgp
    /// is 37. Inserting a member earlier shifts every later implicit value. Members from
    /// PasswordHash on are pinned explicitly.
    /// </summary>
    public enum DocumentTypes
    {
        NotRecognized = 0,
        Excel,
        Word,
        Access,
        Money,
        PowerPoint,
        Outlook,
        OneNote,
        Mail,
        Schedule,
        Project,
        Quicken,
        QuickBooks,
        Peachtree,
        Paradox,
        QuattroPro,
        Myob,
        Filemaker,
        LotusWordPro,
        WordPerfect,
        Act,
        Acrobat,
        Lotus123,
        LotusOrganizer,
        LotusNotesId,
        LotusNotesClientId,
        Rar,
        Zip,
        MSSQL,
        ICQ,
        BestCrypt,
        Rdp,
        MsBackup, 
        NortonBackup,
        MsOffice2007,
        MsOffice2010,
        Efs,
        Pgp,
        PasswordHash = 40,

        SevenZip = 41,
        Keychain = 42,
        ITunesBackup = 45
    }

    /// <summary>
    /// Values rise from NotProtected = 0 to Unsupported = 6 in declaration order.
    /// </summary>
    public enum UnprotectionComplexity
    {
        NotProtected = 0,
        Instant,
        Fast,
        FastBruteForce,
        MediumBruteForce,
        SlowBruteForce,
        Unsupported
    }

    public interface IProtectionDescriptor
    {
        DocumentTypes Type { get; } 
        string TypeDetails { get; } 
        bool IsProtected { get; }
        UnprotectionComplexity Complexity { get; }
        string Md5 { get; }
        
        IList<string> ProtectionFeatures { get; }
        
        IList<string> RecoveryOptions { get; } // Userfriendly. Why don't you try this, that, or that?
    }
}
