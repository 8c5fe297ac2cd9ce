using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Face adjacency graph built on top of a triangle mesh.
/// </summary>
internal sealed partial class MeshGraph
{
  private NeighborKind neighborKind;
  private AdjacencyScope adjacencyScope;
  private bool keepDuplicateVertices;
  private bool skipNormalization;

  /// <summary>
  /// The mesh holding the vertices and faces of the graph.
  /// </summary>
  public readonly TriangleMesh2 Mesh = new TriangleMesh2();

  private Dictionary<Vector33, int> vertexIndices = new Dictionary<Vector33, int>();

  /// <summary>
  /// The faces sharing each edge.
  /// </summary>
  public Dictionary<Edge, HashSet<int>> EdgeFaces = new Dictionary<Edge, HashSet<int>>();

  private Dictionary<int, HashSet<int>> vertexFaces = new Dictionary<int, HashSet<int>>();
  private Dictionary<int, Node> nodes = new Dictionary<int, Node>();

  /// <summary>
  /// The vertices connected to each vertex by an edge.
  /// </summary>
  public Dictionary<int, HashSet<int>> VertexAdjacency = new Dictionary<int, HashSet<int>>();

  /// <summary>
  /// Initializes a new instance of the <see cref="MeshGraph"/> class.
  /// </summary>
  /// <param name = "neighborKind">The kind of neighbor information to track.</param>
  /// <param name = "adjacencyScope">How faces are considered adjacent.</param>
  /// <param name = "keepDuplicateVertices">if set to <c>true</c> then equal vertices are not merged.</param>
  /// <param name = "skipNormalization">if set to <c>true</c> then polygons are added as they are.</param>
  public MeshGraph(NeighborKind neighborKind, AdjacencyScope adjacencyScope, bool keepDuplicateVertices, bool skipNormalization)
  {
    this.neighborKind = neighborKind;
    this.adjacencyScope = adjacencyScope;
    this.keepDuplicateVertices = keepDuplicateVertices;
    this.skipNormalization = skipNormalization;
  }

  /// <summary>
  /// Initializes a new instance of the <see cref="MeshGraph"/> class.
  /// </summary>
  /// <param name = "triangleMesh">The triangle data.</param>
  /// <param name = "scale">The scale used when measuring face areas.</param>
  /// <param name = "removeDegenerateFaces">if set to <c>true</c> then degenerated faces will be removed.</param>
  public MeshGraph(TriangleMesh2 triangleMesh, double scale = 1d, bool removeDegenerateFaces = false)
  {
    // An empty mesh leaves the graph with no vertices or faces; the flags keep their default
    // values, so neighbor kind and adjacency scope are the first members of their enums.
    if (triangleMesh.VertexCount() == 0)
    {
      return;
    }

    // Copy positions to mesh.
    var indices = new int[triangleMesh.VertexCount()];
    var i = 0;
    foreach (var vertex in triangleMesh.EnumerateVertices())
    {
      // Maps each source vertex index to its index in this mesh, so duplicate positions collapse
      // onto one vertex unless duplicates are kept.
      indices[i] = this.GetVertexIndex(vertex);
      ++i;
    }

    foreach (var triangle in triangleMesh.GetTriangles())
    {
      var face = triangle.IsQuad()
                   ? new TriangleMesh2.Triangle(indices[triangle.First()], indices[triangle.Second()], indices[triangle.Third()], indices[triangle.Fourth()])
                   : new TriangleMesh2.Triangle(indices[triangle.First()], indices[triangle.Second()], indices[triangle.Third()]);

      // The threshold applies to area times scale squared, e.g. an area of 1e-4 at scale 0.1 gives
      // 1e-6 and is kept only because the test is strictly less than.
      if (!removeDegenerateFaces || !(this.Mesh.GetTriangleArea(face) * scale * scale < 1e-06))
      {
        this.AddPolygon(face);
      }
    }
  }

  /// <summary>
  /// Determines whether any edge is shared by fewer than two faces.
  /// </summary>
  /// <returns>True if the mesh has open edges.</returns>
  public bool HasOpenEdges()
  {
    // A closed mesh has every edge shared by at least two faces; an empty graph reports no open
    // edges.
    return this.EdgeFaces.Values.Any(faces => faces.Count < 2);
  }

  private void AddEdgeFace(Edge edge, int faceIndex)
  {
    if (this.EdgeFaces.ContainsKey(edge))
    {
      this.EdgeFaces[edge].Add(faceIndex);
      return;
    }

    this.EdgeFaces.Add(edge, new HashSet<int> { faceIndex });
  }

  private void AddVertexNeighbors(int first, int second)
  {
    if (this.VertexAdjacency.ContainsKey(first))
    {
      this.VertexAdjacency[first].Add(second);
    }
    else
    {
      this.VertexAdjacency.Add(first, new HashSet<int> { second });
    }

    if (!this.VertexAdjacency.ContainsKey(second))
    {
      this.VertexAdjacency.Add(second, new HashSet<int> { first });
      return;
    }

    this.VertexAdjacency[second].Add(first);
  }

  /// <summary>
  /// Gets the index of a vertex, adding it to the mesh when needed.
  /// </summary>
  /// <param name = "vertex">The vertex.</param>
  /// <returns>The index of the vertex in the mesh.</returns>
  public int GetVertexIndex(Vector33 vertex)
  {
    // This value is always overwritten by one of the branches below or by TryGetValue.
    var index = this.Mesh.VertexCount() - 1;
    if (this.keepDuplicateVertices)
    {
      this.Mesh.AddVertex(vertex);
      if (this.neighborKind == NeighborKind.Vertices)
      {
        this.VertexAdjacency.Add(this.Mesh.VertexCount() - 1, new HashSet<int>());
      }

      if (this.adjacencyScope == AdjacencyScope.Vertex)
      {
        this.vertexFaces.Add(this.Mesh.VertexCount() - 1, new HashSet<int>());
      }

      index = this.Mesh.VertexCount() - 1;
    }
    else if (!this.vertexIndices.TryGetValue(vertex, out index))
    {
      this.Mesh.AddVertex(vertex);
      if (this.neighborKind == NeighborKind.Vertices)
      {
        this.VertexAdjacency.Add(this.Mesh.VertexCount() - 1, new HashSet<int>());
      }

      if (this.adjacencyScope == AdjacencyScope.Vertex)
      {
        this.vertexFaces.Add(this.Mesh.VertexCount() - 1, new HashSet<int>());
      }

      index = this.Mesh.VertexCount() - 1;
      this.vertexIndices.Add(vertex, index);
    }

    return index;
  }

  /// <summary>
  /// Adds a polygon to the mesh and updates the adjacency information.
  /// </summary>
  /// <param name = "polygon">The polygon.</param>
  public void AddPolygon(TriangleMesh2.Triangle polygon)
  {
    // Normalization may reject a polygon, in which case nothing is added and no face index is
    // used.
    TriangleMesh2.Triangle? normalized = this.skipNormalization
                                           ? new TriangleMesh2.Triangle?(polygon)
                                           : TriangleMesh2.TryNormalizeTriangle(polygon);
    if (!normalized.HasValue)
    {
      return;
    }

    var face = normalized.Value;
    this.Mesh.AddQuad(face.First(), face.Second(), face.Third(), face.Fourth());
    // The face index must match the mesh triangle position, because components and orientation
    // look faces up by that index.
    var faceIndex = this.Mesh.TriangleCount() - 1;
    this.nodes.Add(faceIndex, new Node());
    foreach (var edge in face.GetEdges())
    {
      this.AddEdgeFace(edge, faceIndex);
      this.nodes[faceIndex].Edges.Add(edge);
      if (this.neighborKind == NeighborKind.Vertices)
      {
        this.AddVertexNeighbors(edge.First(), edge.Second());
      }

      if (this.adjacencyScope == AdjacencyScope.Edge)
      {
        // EdgeFaces already holds this face, so it is added to its own neighbors and removed again
        // just below.
        foreach (var otherFace in this.EdgeFaces[edge])
        {
          this.nodes[otherFace].Neighbors.Add(faceIndex);
          this.nodes[faceIndex].Neighbors.Add(otherFace);
        }

        this.nodes[faceIndex].Neighbors.Remove(faceIndex);
      }
    }

    if (this.adjacencyScope == AdjacencyScope.Vertex)
    {
      var faceVertices = face.GetVertexIndices();
      foreach (var vertexIndex in faceVertices)
      {
        // All vertices are registered first so faces sharing two vertices with this one are linked
        // in a single pass.
        this.vertexFaces[vertexIndex].Add(faceIndex);
      }

      foreach (var vertexIndex in faceVertices)
      {
        foreach (var otherFace in this.vertexFaces[vertexIndex])
        {
          this.nodes[otherFace].Neighbors.Add(faceIndex);
          this.nodes[faceIndex].Neighbors.Add(otherFace);
        }

        // Neighbor sets never contain the face itself, or traversal and orientation checks would
        // compare a face with itself.
        this.nodes[faceIndex].Neighbors.Remove(faceIndex);
      }
    }
  }

  /// <summary>
  /// Adds the vertices and faces of another graph to this graph.
  /// </summary>
  /// <param name = "other">The graph to merge.</param>
  public void MergeFrom(MeshGraph other)
  {
    var indices = new int[other.Mesh.VertexCount()];
    var i = 0;
    foreach (var vertex in other.Mesh.EnumerateVertices())
    {
      indices[i] = this.GetVertexIndex(vertex);
      i++;
    }

    foreach (var triangle in other.Mesh.GetTriangles())
    {
      var face = triangle.IsQuad()
                   ? new TriangleMesh2.Triangle(indices[triangle.First()], indices[triangle.Second()], indices[triangle.Third()], indices[triangle.Fourth()])
                   : new TriangleMesh2.Triangle(indices[triangle.First()], indices[triangle.Second()], indices[triangle.Third()]);
      this.AddPolygon(face);
    }
  }

  /// <summary>
  /// Depth-first search over face neighbors; every face lands in exactly one component, and an
  /// empty mesh yields an empty list.
  /// </summary>
  private List<HashSet<int>> FindComponents()
  {
    var remaining = new HashSet<int>(Enumerable.Range(0, this.Mesh.TriangleCount()));
    var stack = new Stack<int>();
    var components = new List<HashSet<int>>();
    while (remaining.Count != 0)
    {
      var start = remaining.First();
      remaining.Remove(start);
      stack.Push(start);
      var component = new HashSet<int> { start };
      while (stack.Count != 0)
      {
        var current = stack.Pop();
        foreach (var neighbor in this.nodes[current].Neighbors)
        {
          if (remaining.Contains(neighbor))
          {
            component.Add(neighbor);
            remaining.Remove(neighbor);
            stack.Push(neighbor);
          }
        }
      }

      components.Add(component);
    }

    return components;
  }

  /// <summary>
  /// Splits the graph into its connected components.
  /// </summary>
  /// <returns>A graph for each connected component.</returns>
  public List<MeshGraph> SplitIntoComponents()
  {
    var components = this.FindComponents();
    var result = new List<MeshGraph>();
    foreach (var component in components)
    {
      // Each component gets a fresh graph with default settings, not the flags of this graph.
      var graph = new MeshGraph(new TriangleMesh2(), 1d, false);
      var indexMap = new Dictionary<int, int>();
      foreach (var faceIndex in component)
      {
        // Vertices are copied one by one so each component holds only the vertices its faces use.
        var triangle = this.Mesh.GetTriangles()[faceIndex];
        this.CopyVertex(triangle.First(), graph, indexMap);
        this.CopyVertex(triangle.Second(), graph, indexMap);
        this.CopyVertex(triangle.Third(), graph, indexMap);
        if (triangle.IsQuad())
        {
          this.CopyVertex(triangle.Fourth(), graph, indexMap);
          graph.AddPolygon(new TriangleMesh2.Triangle(indexMap[triangle.First()], indexMap[triangle.Second()], indexMap[triangle.Third()], indexMap[triangle.Fourth()]));
        }
        else
        {
          graph.AddPolygon(new TriangleMesh2.Triangle(indexMap[triangle.First()], indexMap[triangle.Second()], indexMap[triangle.Third()]));
        }
      }

      result.Add(graph);
    }

    return result;
  }

  /// <summary>
  /// Two faces sharing an edge are consistent when they traverse it in opposite directions; the
  /// same direction on both means one is flipped.
  /// </summary>
  private bool HasConsistentOrientation(int face, int otherFace)
  {
    foreach (var edge in this.nodes[face].Edges)
    {
      foreach (var otherEdge in this.nodes[otherFace].Edges)
      {
        // The comparison is by direction, unlike Edge.Equals, which ignores direction.
        if (edge.First() == otherEdge.First() && edge.Second() == otherEdge.Second())
        {
          return false;
        }
      }
    }

    return true;
  }

  /// <summary>
  /// Determines whether all neighboring faces are consistently oriented.
  /// </summary>
  /// <returns>True if the mesh is consistently oriented.</returns>
  public bool IsOrientable()
  {
    // Orientation is defined by shared edges, so vertex-based adjacency cannot be checked.
    if (this.adjacencyScope != AdjacencyScope.Edge)
    {
      throw new InvalidOperationException(StringResolver.ResolveString(194202299));
    }

    for (var face = 0; face < this.Mesh.TriangleCount(); face++)
    {
      foreach (var neighbor in this.nodes[face].Neighbors)
      {
        if (!this.HasConsistentOrientation(neighbor, face))
        {
          return false;
        }
      }
    }

    return true;
  }

  /// <summary>
  /// Computes the share of the face area that is consistently oriented with its neighbors.
  /// </summary>
  /// <returns>A value between 0 and 1.</returns>
  public double ComputeOrientationScore()
  {
    if (this.adjacencyScope != AdjacencyScope.Edge)
    {
      throw new InvalidOperationException(StringResolver.ResolveString(194202299));
    }

    Func<TriangleMesh2.Triangle, double> faceArea = triangle =>
    {
      var first = this.Mesh.GetVertex(triangle.First());
      var second = this.Mesh.GetVertex(triangle.Second());
      var third = this.Mesh.GetVertex(triangle.Third());
      // The cross product length is twice the triangle area; the score is a ratio, so the factor
      // cancels.
      var cross = Vector33.Cross(second - first, third - first);
      var area = cross.Length();
      if (triangle.IsQuad())
      {
        var fourth = this.Mesh.GetVertex(triangle.Fourth());
        cross = Vector33.Cross(third - first, fourth - first);
        area = area + cross.Length();
      }

      return area;
    };

    var totalArea = 0d;
    var inconsistentArea = 0d;
    for (var face = 0; face < this.Mesh.TriangleCount(); face++)
    {
      var neighbors = this.nodes[face].Neighbors;
      var area = faceArea(this.Mesh.GetTriangles().ElementAt(face));
      foreach (var neighbor in neighbors)
      {
        if (!this.HasConsistentOrientation(neighbor, face))
        {
          inconsistentArea += area;
          // A face counts once as inconsistent however many neighbors disagree with it.
          break;
        }
      }

      totalArea += area;
    }

    // An empty mesh gives 0 over 0, which yields NaN.
    return 1d - inconsistentArea / totalArea;
  }

  /// <summary>
  /// Flips the face when it traverses any shared edge in the same direction as the reference face.
  /// </summary>
  private void OrientLike(int face, int referenceFace)
  {
    var flip = false;
    foreach (var edge in this.nodes[face].Edges)
    {
      foreach (var otherEdge in this.nodes[referenceFace].Edges)
      {
        if (edge.First() == otherEdge.First() && edge.Second() == otherEdge.Second())
        {
          flip = true;
          break;
        }
      }
    }

    if (flip)
    {
      this.Mesh.FlipTriangleAt(face);
      // The stored edges are reversed to match the flipped triangle, so later checks see the new
      // direction.
      this.nodes[face].Edges = new HashSet<Edge>(this.nodes[face].Edges.Select(edge => new Edge(edge.Second(), edge.First())));
    }
  }

  /// <summary>
  /// Flips faces so that neighboring faces are consistently oriented.
  /// </summary>
  /// <returns>The oriented mesh.</returns>
  public TriangleMesh2 MakeOrientable()
  {
    if (this.adjacencyScope != AdjacencyScope.Edge)
    {
      throw new InvalidOperationException(StringResolver.ResolveString(194202231));
    }

    var remaining = new HashSet<int>(Enumerable.Range(0, this.Mesh.TriangleCount()));
    var stack = new Stack<int>();
    // Each component is oriented from an arbitrary start face; which side faces out depends on
    // that start.
    while (remaining.Count != 0)
    {
      var start = remaining.First();
      remaining.Remove(start);
      stack.Push(start);
      while (stack.Count != 0)
      {
        var current = stack.Pop();
        foreach (var neighbor in this.nodes[current].Neighbors)
        {
          if (remaining.Contains(neighbor))
          {
            // Faces are oriented against an already visited face before being pushed, so the
            // orientation spreads outward from the start face.
            this.OrientLike(neighbor, current);
            remaining.Remove(neighbor);
            stack.Push(neighbor);
          }
        }
      }
    }

    return this.Mesh;
  }

  private void CopyVertex(int vertexIndex, MeshGraph graph, Dictionary<int, int> indexMap)
  {
    var newIndex = graph.GetVertexIndex(this.Mesh.GetVertex(vertexIndex));
    // The first mapping wins; with merging on, repeated calls return the same index anyway.
    if (!indexMap.ContainsKey(vertexIndex))
    {
      indexMap.Add(vertexIndex, newIndex);
    }
  }

  /// <summary>
  /// A directed edge between two vertices. Equality ignores the direction.
  /// </summary>
  public struct Edge
  {
    private readonly int first;
    private readonly int second;

    public Edge(int first, int second)
    {
      this.first = first;
      this.second = second;
    }

    public int First()
    {
      return this.first;
    }

    public int Second()
    {
      return this.second;
    }

    public override bool Equals(object obj)
    {
      if (!(obj is Edge))
      {
        return false;
      }

      var other = (Edge)obj;
      return this.First() == other.First() && this.Second() == other.Second()
             || this.Second() == other.First() && this.First() == other.Second();
    }

    /// <summary>
    /// The hash sums both ends so reversed edges hash equally, which Equals requires.
    /// </summary>
    public override int GetHashCode()
    {
      var seed = 37;
      var factor = 41 * seed;
      return factor * (this.First().GetHashCode() + this.Second().GetHashCode());
    }
  }

  private sealed class Node
  {
    public HashSet<Edge> Edges = new HashSet<Edge>();
    public HashSet<int> Neighbors = new HashSet<int>();
  }
}
