using System.Runtime.InteropServices;

/// <summary>
/// Four floats (16 bytes in SizedPair's native layout): a plane as normal X, Y, Z and distance W
/// (ModelPart and VoxelGrid cull against it) or a colour as R, G, B and opacity (ModelPart's sphere
/// colours).
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct Obstacle
{
    public float X;
    public float Y;
    public float Z;
    public float W;

    public Obstacle(float x, float y, float z, float w)
    {
        X = x;
        Y = y;
        Z = z;
        W = w;
    }

    public Vector33 Xyz => new Vector33(X, Y, Z);
}
