/*
 * Describes one partition inside a volume: its position and size, display text, malware scan
 * result, flags and the profiles found on it. It can also open its raw data for reading.
 */
namespace EvidenceCenter.Base
{
  using System.Collections.Generic;
  using System.Diagnostics.CodeAnalysis;
  using Fennetor.IO;
  using Fennetor.IO.Driver.Interface;
  using EvidenceCenter.Base.ArtifactPathes;

  /// <summary>
  /// A volume (disk partition)-related information: start position, filesystem, etc.
  /// </summary>
  public interface IVolumePartition : IKeyAbstraction
  {
    /// <summary>
    /// Back-reference to the containing volume.
    /// </summary>
    IVolume Volume { get; }

    [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", Justification = "Reviewed. Suppression is OK here.")]
    string DisplayName { get; }
    
    int PartitionId { get; }

    IPartition Partition { get; }

    IList<IProfile> Profiles { get; }
    
    long Start { get; }
    
    long Length { get; }
    
    long ByteLength { get; }

    string Description { get; }

    int Address { get; }

    long Offset { get; }

    IMalwareAnalysisResult MalwareInfo { get; }

    VolumePartitionFlag Flags { get; }
    /// <summary>
    /// Opens the partition's contents for reading as an IDataSource.
    /// </summary>
    IDataSource OpenRead();
  }
}
