/// <summary>
/// How ModelXmlCodec reads a part's bounds: as a sphere (centre and radius) or as a box (min and
/// max).
/// </summary>
internal enum LoadMode
{
    Sphere,
    Box
}
