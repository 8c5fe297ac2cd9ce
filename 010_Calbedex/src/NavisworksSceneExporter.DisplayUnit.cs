/// <summary>
/// What the exporter reads from the geometry: Mesh keeps triangles and drops points, PointCloud
/// keeps points only.
/// </summary>
public sealed partial class NavisworksSceneExporter
{
    public enum DisplayUnit
    {
        Mesh,
        PointCloud
    }
}
