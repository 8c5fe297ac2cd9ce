/// <summary>
/// Node of a doubly linked tree that links to its parent, first and last child, and previous and
/// next sibling. It also carries geometry, outline, weight, level, order, flags, material and layer
/// data.
/// </summary>
internal sealed class ElementRecord
{
    public btu Geometry;
    public btu Outline;
    public long Id;
    public double Weight;
    public int Level;
    public int Order;
    public int Flags;
    public ld Material;
    public ElementRecord Parent;
    public ElementRecord FirstChild;
    public ElementRecord NextSibling;
    public ElementRecord PreviousSibling;
    public ElementRecord LastChild;
    public gf Layer;
    public bzn Owner;
    internal bool IsLocked;
    internal ccl Context;
}
