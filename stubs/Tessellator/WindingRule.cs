/// <summary>
/// What Mesh.Triangulate writes; Default: polygons of at most polySize indices each.
/// </summary>
internal enum WindingRule
{
    Default
}
