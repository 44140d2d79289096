using System;

namespace EvidenceCenter.Base
{
    /// <summary>
    /// Artifact's General Info
    /// </summary>
    public interface IArtifactGeneralInfo
    {
        /// <summary>
        /// Artifact-source software
        /// </summary>
        Software Software { get; }

        /// <summary>
        /// Artifact's kind
        /// </summary>
        Kind Kind { get; }

        /// <summary>
        /// Last Write Time
        /// </summary>
        DateTime LastWriteTime { get; }
    }
}
