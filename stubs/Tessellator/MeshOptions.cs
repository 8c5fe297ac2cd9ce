/// <summary>
/// How Mesh.AddPolygon takes a contour; None keeps it as given. MeshVolume and LayoutCalculator
/// name it asn, PolygonMeshBuilder IndexingMode.
/// </summary>
internal enum MeshOptions
{
    None
}
