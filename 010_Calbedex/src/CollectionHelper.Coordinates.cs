/// <summary>
/// The host's right-handed Z-up frame and the page's left-handed frame, (x, y, z) to (x, z, -y) and
/// back, as the sibling copy (002 ConvertYUpToZUp) maps them; unlike SwapYZ and ToZUp, lengths are
/// kept, so points can go through.
/// </summary>
public static partial class CollectionHelper
{
    public static Vector33 ConvertToLHCoordinate(Vector33 v1)
    {
        return new Vector33(v1.X, v1.Z, v1.Y * -1);
    }

    public static Vector33 ConvertToRHCoordinate(Vector33 v1)
    {
        return new Vector33(v1.X, v1.Z * -1, v1.Y);
    }
}
