/// <summary>
/// The fill rule Mesh.Triangulate applies to the contours; Default is even-odd (a contour inside
/// another is a hole).
/// </summary>
internal enum FontKind
{
    Default
}
