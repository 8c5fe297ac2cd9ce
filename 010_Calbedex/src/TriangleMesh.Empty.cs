/// <summary>An empty mesh whose arrays the caller fills (TriangleMesh's own methods build it so).</summary>
internal sealed partial class TriangleMesh
{
    public TriangleMesh()
    {
    }
}
