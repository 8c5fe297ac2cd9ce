/// <summary>
/// A tessellator vertex: its position and the caller's data (Weld), which the tessellator hands
/// back with the vertex.
/// </summary>
internal struct BgPoint
{
    public TessellationData Position;
    public object Weld;
}
