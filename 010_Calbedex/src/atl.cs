/// <summary>
/// Where a point lies against a polygon (GeometryOps.iwq; Clipper2's PointInPolygonResult order).
/// Written from its caller, ContourSet, which names Inside.
/// </summary>
internal enum atl
{
    On,
    Inside,
    Outside
}
