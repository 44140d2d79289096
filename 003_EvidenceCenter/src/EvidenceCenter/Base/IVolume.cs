/*
 * Describes a volume on a disk: its volume system type, byte offset, block size, byte order and
 * display name, and the partitions it contains. Each IVolumePartition exposes a Volume property,
 * so code can walk from a partition back up to its volume.
 */
namespace EvidenceCenter.Base
{
  using System.Collections.Generic;
  using System.Diagnostics.CodeAnalysis;
  using Fennetor.IO;
  using Fennetor.IO.Driver.Interface;

  /// <summary>
  /// A volume (disk partition)-related information: start position, filesystem, etc.
  /// </summary>
  [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Reviewed. Suppression is OK here.")]
  [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Complexity due to nested placement. Does not make sens to suppress in each definition.")]
  public interface IVolume : IKeyAbstraction
  {
    IDisk Disk { get; }

    VolumeSystemType VolumeSystemType { get; }

    /// <summary>
    /// Offset is a long, so positions beyond the int range on large disks still fit.
    /// </summary>
    long Offset { get; }

    int BlockSize { get; }

    int Endian { get; }

    string DisplayName { get; }

    /// <summary>Partitions of current volume</summary>
    [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", Justification = "Reviewed. Suppression is OK here.")]
    IList<IVolumePartition> VolumePartitions { get; }
  }
}
