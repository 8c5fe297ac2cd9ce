/// <summary>
/// A tessellator position (X, Y, Z as floats): a vertex's Position, the combine callback's point
/// and the normal passed to Mesh.Triangulate (zero: the tessellator finds it). MethodInvoker names
/// it ScriptEngine.
/// </summary>
internal struct TessellationData
{
    public float X;
    public float Y;
    public float Z;
}
