namespace EvidenceCenter.Base.Entities
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics.CodeAnalysis;

  /// <summary>
  /// A contact graph. Type is null when the graph is of neither kind.
  /// </summary>
  public interface IGraph
  {
    /// <summary>
    /// GraphType.Contacts - plain contacts derived from base
    /// GraphType.Entity - contacts compounded to entities
    /// </summary>
    GraphType? Type { get; }

    /// <summary>
    /// All the nodes in this graph.
    /// </summary>
    IEnumerable<IGraphVertex> Vertices { get; }

    /// <summary>
    /// All the links in this graph. Links are represented as two GraphEdge objects for each connection, in a pair, each pointing toward
    /// another vertex.
    /// </summary>
    IEnumerable<IGraphEdge> Edges { get; }

    /// <summary>
    /// Total vertices in the graph.
    /// </summary>
    int VertexCount { get; }

    ContactGraphDataContext DataContext { get; }

    /// <summary>
    /// Gets the vertex for the given index.
    /// </summary>
    IGraphVertex this[int i] { [SuppressMessage("Microsoft.Design", "CA1043:UseIntegralOrStringArgumentForIndexers", Justification = "Reviewed. Suppression is OK here.")]get; }

    /// <summary>
    /// Gets the neighbors of this vertex.
    /// </summary>
    /// <param name="graphVertex">Vertex to find its neighbours.</param>
    /// <param name="stub">TRUE if stub-vertexes re-arranged as IEntities should be presented in results</param>
    /// <returns>An enumeration of all the vertices connected thru single connection to the specified one</returns>
    IEnumerable<IGraphVertex> GetNeighbours(IGraphVertex graphVertex, bool stub);

    /// <summary>
    /// Tells whether two vertices are adjacent. <seealso cref="http://en.wikipedia.org/wiki/Adjacency"/>
    /// </summary>
    /// <param name="fst">First vertex to test.</param>
    /// <param name="snd">Second vertex to test.</param>
    /// <returns>True if vertex are adjacent, false otherwise.</returns>
    bool IsAdjacent(IGraphVertex fst, IGraphVertex snd);

    /// <summary>
    /// Tells how many relations the specified vertex has.
    /// </summary>
    /// <param name="vertex">Vertex from this graph</param>
    /// <returns>Amount of connections</returns>
    int GetDegree(IGraphVertex vertex);

    /// <summary>
    /// Returns a new graph that holds only the vertices this filter lets through.
    /// </summary>
    IGraph GetSubgraph(IPersonFilter vertexFilter);

    /// <summary>
    /// Maps vertex ids back to the contacts they stand for.
    /// </summary>
    IEnumerable<IContact> GetContactsOfVertexes(IEnumerable<int> vertexIds);
  }

  /// <summary>
  /// Entity graphs merge contacts into entities. Contacts graphs keep each contact as its own
  /// vertex.
  /// </summary>
  public enum GraphType
  {
    Entity,
    
    Contacts
  }
}
