/// <summary>
/// Geometry of the collection type, the last kind GeometryBase.ParseGeometry reads. Its one caller
/// only names it; no members are called.
/// </summary>
internal sealed class CollectionGeometry : GeometryBase
{
}
