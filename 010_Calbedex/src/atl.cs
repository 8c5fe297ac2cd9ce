/// <summary>
/// Where a point lies against a polygon (GeometryOps.iwq; Clipper2's PointInPolygonResult order).
/// ContourSet names Inside.
/// </summary>
internal enum atl
{
    On,
    Inside,
    Outside
}
