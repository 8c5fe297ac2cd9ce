/// <summary>
/// Node of a linked geometry structure with endpoints, length, weight, level, material, transform
/// and bounds.
/// </summary>
internal sealed class GeometryNode
{
    public NodePoint Start;
    public NodePoint End;
    public long Length;
    public double Weight;
    public int Level;
    public int Index;
    public int Count;
    public MaterialInfo Material;
    /// <summary>
    /// Parent, Previous, Next, Child and Sibling references link nodes to one another.
    /// </summary>
    public GeometryNode Parent;
    public GeometryNode Previous;
    public GeometryNode Next;
    public GeometryNode Child;
    public GeometryNode Sibling;
    public TransformInfo Transform;
    public BoundsInfo Bounds;
    internal bool IsRoot;
    internal NodeOwner Owner;
}
