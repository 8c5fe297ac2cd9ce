/// <summary>
/// The fill rule the polygon operations of GeometryOps take (Clipper2's FillRule values); its
/// callers name NonZero.
/// </summary>
internal enum ClipMode
{
    NonZero = 1
}
