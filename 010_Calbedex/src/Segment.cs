using System;
using System.Runtime.CompilerServices;

/// <summary>
/// A segment of a tree with a length and a boundary.
/// </summary>
internal partial class Segment : TreeNode3
{
    private double length;
    private TokenList boundary;

    public Segment(TreeNode3 parent = null) : base(parent) { }

    internal double Length()
    {
        return length;
    }

    internal void SetLength(double value)
    {
        length = value;
    }

    public TokenList Boundary()
    {
        return boundary;
    }

    private void SetBoundary(TokenList value)
    {
        boundary = value;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal override TreeNode3 Accept(SeparatedList list)
    {
        Segment copy = new Segment(this);
        copy.SetLength(Length());
        // The boundary is scaled by the inverse of the length, for example 0.25 for a length of 4;
        // a length of 0 gives infinity.
        copy.SetBoundary(GeometryOps.ScalePathD(list, 1d / Length()));
        // The copy is added to this segment's children, not the copy's, and it is returned so
        // calls can be chained.
        children.Add(copy);
        return copy;
    }

    /// <summary>
    /// Child segment at the given position.
    /// </summary>
    public Segment this[int index]
    {
        get
        {
            // Check if index is within acceptable range
            if (index < 0 || index >= children.Count)
            {
                // An index out of range throws InvalidOperationException, not
                // ArgumentOutOfRangeException.
                throw new InvalidOperationException();
            }

            return (Segment)children[index];
        }
    }

    /// <summary>
    /// Length of this segment's boundary plus that of all child segments.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public double TotalLength()
    {
        // A segment with no boundary adds 0, so it still totals its children.
        var result = Boundary() == null ? 0d : GeometryOps.Area(Boundary());

        foreach (Segment child in children)
        {
            // This recurses through the whole subtree, so very deep trees use stack space in
            // proportion to their depth.
            result += child.TotalLength();
        }

        return result;
    }
}
