/// <summary>
/// One placed instance of a material group: its transform (rdt), its material (rdr) and its index
/// (rds).
/// </summary>
internal static class bmr
{
    public sealed class Primitive
    {
        public Matrix4 rdt;
        public ThemeStyle rdr;
        public int rds;
    }
}
