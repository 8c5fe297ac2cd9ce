/// <summary>
/// Geometry of the collection type, the last kind GeometryBase.ParseGeometry reads. Written for this
/// project from its one caller, which only names it; no members are called.
/// </summary>
internal sealed class CollectionGeometry : GeometryBase
{
}
