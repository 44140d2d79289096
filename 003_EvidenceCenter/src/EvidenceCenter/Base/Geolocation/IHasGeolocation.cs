/*
 * Contracts for items tied to geolocation: either one record referenced by id, or a list of
 * records.
 */
namespace EvidenceCenter.Base.Geolocation
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics.CodeAnalysis;
  using EvidenceCenter.Base.ArtifactPathes;

  public interface IHasGeolocationData
  {
    int GeolocationDataId { get; set; }

    IGeolocationData GeolocationData { get; }
  }

  /// <summary>
  /// Marked obsolete, so the compiler warns at each use.
  /// </summary>
  [Obsolete("GeolocationData at IHasGeolocationData must be replaced by this one")]
  public interface IHasManyGeolocationData
  {
    IList<IGeolocationData> GeolocationData { get; }
  }
}
