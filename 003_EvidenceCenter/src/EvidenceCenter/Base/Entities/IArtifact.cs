namespace EvidenceCenter.Base.Entities
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics.CodeAnalysis;
  using System.Drawing;
  using Fennetor.IO.Driver.Interface;
  using EvidenceCenter.Base.Geolocation;
  using EvidenceCenter.Base.ArtifactPathes;

  /// <summary>
  /// One call, message or other exchange between contacts, with its time in UTC and its duration.
  /// </summary>
  public interface IContactConnection : IProfileItemKeyAbstraction, IOverviewItem, IContactItemKeyAbstraction
  {
    DateTime TimeUtc { get; }
    int Duration { get; }

    /// <summary>
    /// Records the graph edge that this connection produces.
    /// </summary>
    void AddEdge(IConnectionEdge connectionEdge);
  }

  /// <summary>
  /// Provide an interface for language independent entity name widget
  /// </summary>
  public interface IGraphWidget
  {
    /// <summary>
    /// SpecificWidget is an object of type SpecificType. Callers cast it to that type.
    /// </summary>
    Type SpecificType { get; }

    object SpecificWidget { get; }

    string Description { get; }
  }

  /// <summary>
  /// Provide an interface for elementary visual contact
  /// </summary>
  public interface IGraphVertex: IKeyAbstraction
  {
    /// <summary>
    /// Location and X/Y hold the position of the vertex in the layout.
    /// </summary>
    PointF Location { get; set; }

    string Name { get; set; }

    int NodeId { get; set; }

    int EntityId { get; set; }

    double Centrality { get; set; }

    int CommunityId { get; set; }

    int ContactId { get; set; }

    double X { get; set; }

    double Y { get; set; }

    /// <summary>
    /// The ids of the nodes merged into this vertex.
    /// </summary>
    List<int> AgglomeratedNodes { get; set; }

    IGraph Graph { get; set; }
  }

  /// <summary>
  /// Provide an interface for edge between two elementary contacts
  /// </summary>
  public interface IGraphEdge : IKeyAbstraction
  {
    /// <summary>
    /// The ids of every underlying connection that makes up this edge.
    /// </summary>
    IList<int> EdgeId { get; }

    IGraphVertex SourceVertex { get; set; }

    IGraphVertex DestVertex { get; set; }

    int Weigth { get; set; }

    int LinkId { get; set; }

    /// <summary>
    /// Each link is stored as a pair of edges, one in each direction. BackEdge points to the
    /// partner, and IsBackEdge marks the reverse edge of the pair.
    /// </summary>
    IGraphEdge BackEdge { get; set; }

    bool IsBackEdge { get; set; }

    IGraph Graph { get; set; }
  }
}
