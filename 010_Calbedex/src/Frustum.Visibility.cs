/// <summary>
/// What Frustum.Classify returns for a box: wholly outside, straddling a plane, or wholly inside.
/// </summary>
internal sealed partial class Frustum
{
    public enum Visibility2
    {
        Outside,
        Intersecting,
        Inside
    }
}
