using System;
using System.Collections.Generic;

namespace EvidenceCenter.Base
{
    /// <summary>
    /// Defines cache values
    /// </summary>
    public enum CacheStatus
    {
        /// <summary>
        /// This item is unknown to be existed in cache
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// This item does not present in a cache
        /// </summary>
        No,

        /// <summary>
        /// This item partially present in a cache
        /// </summary>
        Partially,

        /// <summary>
        /// This item completely present in a cache
        /// </summary>
        Full
    }
    
    /// <summary>
    /// A browser cache entry, holding paired UTC and local forms of each time.
    /// </summary>
    public interface ICacheItem : IBrowserArtifact, ILink
    {      
        string CacheFilePath { get; }
        /// <summary>
        /// When true, CacheFilePath names a collection of files rather than one file.
        /// </summary>
        bool CacheFileIsCollection { get; }

        CacheStatus CacheStatus { get; }

        string LocationData { get; }

        /// <summary>
        /// Other files that belong to this cache entry.
        /// </summary>
        IList<string> RelatedFiles { get; }

        /// <summary>
        /// UTC times; null where the browser does not record them.
        /// </summary>
        DateTime? AccessedDateUtc { get; }
        DateTime? CreationDateUtc { get; }
        DateTime? ModifiedDateUtc { get; }
        DateTime? ExpiredDateUtc { get; }
        DateTime? SyncDateUtc { get; }

        /// <summary>
        /// The same times as the UTC set, converted to local time.
        /// </summary>
        DateTime? AccessedDateLocal { get; }
        DateTime? CreationDateLocal { get; }
        DateTime? ModifiedDateLocal { get; }
        DateTime? ExpiredDateLocal { get; }
        DateTime? SyncDateLocal { get; }


        long AccessCount { get; }        
        long FileSize { get; }
        string HttpHeaders { get; }
        string MimeType { get; }
    }
}
