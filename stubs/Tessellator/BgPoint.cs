/// <summary>
/// A tessellator vertex: its position and the caller's data (Weld), which the tessellator hands
/// back with the vertex. Written for this project from VertexIndexer.
/// </summary>
internal struct BgPoint
{
    public TessellationData Position;
    public object Weld;
}
