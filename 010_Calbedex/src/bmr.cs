/// <summary>
/// One placed instance of a material group: its transform, its material and its index.
/// </summary>
internal static class bmr
{
    public sealed class Primitive
    {
        public Matrix4 Transform;
        public ThemeStyle Material;
        public int Index;
    }
}
