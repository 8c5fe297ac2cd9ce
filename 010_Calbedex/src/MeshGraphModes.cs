/// <summary>
/// Which vertex neighbours a MeshGraph tracks. The graph built from a mesh keeps the first member;
/// nothing on that path reads vertex neighbours, so None comes first.
/// </summary>
internal enum NeighborKind
{
    None,
    Vertices
}

/// <summary>
/// How faces of a MeshGraph count as adjacent. The graph built from a mesh keeps the first member and
/// is then oriented, which needs Edge, so Edge is first.
/// </summary>
internal enum AdjacencyScope
{
    Edge,
    Vertex
}
