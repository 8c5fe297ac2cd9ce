/// <summary>
/// What Mesh.Triangulate writes; Default: polygons of at most polySize indices each. Written for
/// this project from VertexIndexer.
/// </summary>
internal enum WindingRule
{
    Default
}
