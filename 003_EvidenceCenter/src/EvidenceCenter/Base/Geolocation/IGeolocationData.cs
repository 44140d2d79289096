/*
 * A located profile item with nullable coordinates, altitude and times. It has a second latitude
 * and longitude pair, nullable like the first, so an item may carry one coordinate pair or two.
 */
namespace EvidenceCenter.Base.Geolocation
{
  using System;
  using System.Diagnostics.CodeAnalysis;
  using EvidenceCenter.Base.ArtifactPathes;

  public interface IGeolocationData : IProfileItemKeyAbstraction, IOverviewItem
  {
    double? Latitude { get; }

    double? Latitude2 { get; }

    double? Longitude { get; }

    double? Longitude2 { get; }

    double? Altitude { get; }

    int Zoom { get; }

    string Description { get; }

    DateTime? LastTimeUtc { get; }

    DateTime? LastTimeLocal { get; }

    char Mark { get; set; }

    IProfile GeoProfile { get; }

    KeyAbstractionType GeolocationDataType { get; }
  }
}
