/*
 * Holds a pair of integer X and Y offsets; both default to zero, as does Zero().
 */
using ComApi = Autodesk.Navisworks.Api.Interop.ComApi;

struct Offset2D
{
    public int OffsetX, OffsetY;

    public Offset2D(int v1 = 0, int v2 = 0)
    {
        this.OffsetX = v1;
        this.OffsetY = v2;
    }

    public static Offset2D Zero()
    {
        return new Offset2D(0, 0);
    }
}
