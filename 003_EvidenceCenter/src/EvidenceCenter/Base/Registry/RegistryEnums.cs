using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace EvidenceCenter.Base.Registry
{
  /// <summary> Represents the type of an artifact corresponding to Windows Registry </summary>
  public enum ArtifactTypeEnum
  {
    /// <summary>
    /// Invalid is 0, so it is the default value. The members are numbered implicitly, so add new
    /// types at the end.
    /// </summary>
    Invalid,
    ItemBase,

    ValueItemBase,
    NameValueItem,

    Msn,
    IcqProfile,
    YahooProfile,

    TimeArtifact,
    IntTime,
    BinaryTime,

    WirelessProfile,
    TcpIpSettings,
    AcrobatReader,

    /// <summary>Artifact for locations such as AppPaths, MachineRun, MachineRunOnce, MachineRunOnceEx, MachineRunServices</summary>
    ApplicationItem, 

    /// <summary>Artifact for records MountedDevices, MountedDevicesOld</summary>
    MountedDevice,

    MsOfficeOpenSave,

    MsOfficeItem,

    /// <summary>Artifact for given network card ethernet address</summary>
    NetworkCard,

    MsWordItem,
    ShellBagItem,

    /// <summary>Artifact for RunMRU, for all MS Office products (not for Word!)</summary>
    MruListBase,

    TimeZone,
    SidItem,
    WindowsAccount,
    UsbDevice,
    UserAssist,
    NewOfficeTimeTextItem,
    NewOfficeRecoveryItem,
    LastVisitedExeAndPath,

    MruOrderText,
    MruTypedItem,
    SingleValue,
    WindowsFtp,
    MuiCache
  }

  /// <summary>
  /// A registry artifact holds items and child artifacts. The NotStored lists hold entries that
  /// have not yet been saved.
  /// </summary>
  public interface IRegistryArtifact : IKeyAbstraction, IArtifactGeneralInfo
  {
    IRegistryFile File { [SuppressMessageAttribute("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "Reviewed. Suppression is OK here.")] get; }

    IEnumerable<IRegistryArtifact> Artifacts { get; }

    IRegistryArtifact ParentArtifact { get; }

    int DataCount { get; }

    /// <summary>
    /// DataCount covers this artifact only. TotalDataCount is a second count, which may include
    /// child artifacts.
    /// </summary>
    int TotalDataCount { get; }

    /// <summary>
    /// These methods keep track of which detail entity is selected for this artifact.
    /// </summary>
    void SaveSelectedDetailEntityId();

    void SetSelectedDetailEntityId(int id);

    int GetSelectedDetailEntityId();

    /// <summary>
    /// ArtifactType is a raw integer. ItemBaseType gives the type as ArtifactTypeEnum.
    /// </summary>
    int ArtifactType { get; }

    ArtifactTypeEnum ItemBaseType { get; }

    IEnumerable<IItemBase> Items { get; }

    int ProfileId { get; }

    IProfile Profile { get; }
    
    IList<IItemBase> NotStoredItems { get; }

    IList<IRegistryArtifact> NotStoredSubArtifacts { get; }
  }

  /// <summary>
  /// This kind of artifacts has one (1) string to be displayed in the first column of "Registry" viewer plus
  /// an unlimited number of result strings.
  /// </summary>
  public interface IOneElementArtifact : IRegistryArtifact
  {
    string Location { get; }
  }

  public interface ICompoundArtifact : IRegistryArtifact
  {
    System.Collections.ObjectModel.ReadOnlyCollection<IRegistryElement> RegElements { get; }
  }

  /// <summary>
  /// Provides information about a Registry element, like KEY, VALUE or DATA
  /// </summary>
  /// <remarks>The example of the whole Registry browser reproduces the structure:
  /// User name node = elements of this class
  ///    MSN Messenger node which contains the properties
  /// </remarks>
  public interface IRegistryElement
  {
    /// <summary>
    /// The last modification time
    /// </summary>
    DateTime LastWriteTime { get; }

    /// <summary>
    /// A full path to a given registry element within a registry view in EC 
    /// </summary>
    string KeyPath { get; }

    string Name { get; }

    /// <summary>
    /// The position and size of the element's data, for locating it in the source file.
    /// </summary>
    long Offset { get; }
    
    long Length { get; }
  }

  /// <summary>
  /// Provides access to a registry key 
  /// </summary>
  [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "Reviewed. Suppression is OK here.")]
  [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", Justification = "Reviewed. Suppression is OK here.")]
  public interface IKeyElement : IRegistryElement
  {
    System.Collections.ObjectModel.ReadOnlyCollection<IRegistryElement> Subnodes { get; }

    IEnumerable<IValueElement> NamedValues { get; }

    IEnumerable<IKeyElement> Subkeys { get; }

    /// <summary>
    /// Allow retrieving a value by providing its name.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1043:UseIntegralOrStringArgumentForIndexers", Justification = "Reviewed. Suppression is OK here.")]
    IRegistryElement this[string name] { get; }
  }

  public interface IStringValue : IValueElement
  {
    string Value { get; }
  }

  [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", Justification = "Reviewed. Suppression is OK here.")]
  public interface IDwordValue : IValueElement
  {
    /// <summary>
    /// This is a 64-bit unsigned value.
    /// </summary>
    UInt64 Value { get; }
  }

  public interface IBinaryValue : IValueElement
  {
    byte[] Value { get; }
  }

  public interface IMultiStringValue : IValueElement
  {
    String[] Value { get; }
  }
}
