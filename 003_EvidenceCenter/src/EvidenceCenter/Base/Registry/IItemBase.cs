/*
 * A registry-derived overview item. It carries its artifact kind, key path, byte offset and
 * length, last write time and fourteen generic string slots, and offers typed lookups by registry
 * column.
 */
namespace EvidenceCenter.Base.Registry
{
  using System;
  using System.Diagnostics.CodeAnalysis;
  using EvidenceCenter.Base.ArtifactPathes;
  using OverviewType = OverviewType;

  public interface IItemBase : IProfileItemKeyAbstraction, IOverviewItem
  {
    ArtifactTypeEnum ArtifactType { get; }

    string KeyPath { get; set; }

    long Offset { get; set; }

    long Length { get; set; }

    DateTime LastWriteTime { get; set; }

    /// <summary>
    /// The fourteen slots have no fixed meaning in this contract. GetStringValue and
    /// GetDateTimeValue give typed access by RegistryColumnId instead of by slot number.
    /// </summary>
    string DataItem1 { get; set; }

    string DataItem2 { get; set; }

    string DataItem3 { get; set; }

    string DataItem4 { get; set; }

    string DataItem5 { get; set; }

    string DataItem6 { get; set; }

    string DataItem7 { get; set; }

    string DataItem8 { get; set; }

    string DataItem9 { get; set; }

    string DataItem10 { get; set; }

    string DataItem11 { get; set; }

    string DataItem12 { get; set; }

    string DataItem13 { get; set; }

    string DataItem14 { get; set; }

    IRegistryArtifact RegistryArtifact { get; }

    string GetStringValue(RegistryColumnId columnId);
    DateTime GetDateTimeValue(RegistryColumnId columnId);
  }
}
