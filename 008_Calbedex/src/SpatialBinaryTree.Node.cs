using System;
using System.Runtime.CompilerServices;

/// <summary>
/// Represents a node in the tree structure.
/// Each node holds a value and can have child nodes.
/// </summary>
internal partial class TreeNode2 : NodeBase
{
    #region Fields

    private NodeValue payload;

    #endregion

    #region Payload

    /// <summary>
    /// Gets the value associated with this node.
    /// </summary>
    /// <returns>The value held by this node.</returns>
    public NodeValue GetPayload()
    {
        return payload;
    }

    /// <summary>
    /// Sets the value associated with this node.
    /// </summary>
    /// <param name="value">The value to set.</param>
    private void SetPayload(NodeValue value)
    {
        payload = value;
    }

    #endregion

    #region Child Creation

    /// <summary>
    /// Creates a child node with the specified data and adds it to this node's children.
    /// </summary>
    /// <param name="data">The value for the child node.</param>
    /// <returns>The newly created child node.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal override NodeBase CreateChild(NodeValue data)
    {
        // The new node is given this node as its constructor argument before it is added to
        // Children.
        NodeBase child = new TreeNode2(this);
        (child as TreeNode2).SetPayload(data);
        Children.Add(child);
        return child;
    }

    #endregion

    #region Child Access

    /// <summary>
    /// Gets a child node by index with bounds checking.
    /// </summary>
    /// <param name="index">The index of the child node to retrieve.</param>
    /// <returns>The child node at the specified index.</returns>
    /// <exception cref="InvalidOperationException">Thrown when index is out of range.</exception>
    [System.Runtime.CompilerServices.IndexerName("Item")]
    public TreeNode2 this[int index]
    {
        get
        {
            // Negative and too-large indices both raise InvalidOperationException rather than
            // ArgumentOutOfRangeException, and an empty Children list rejects every index.
            if (index < 0 || index >= Children.Count)
            {
                throw new InvalidOperationException();
            }

            return (TreeNode2)Children[index];
        }
    }

    /// <summary>
    /// Gets a child node by index with bounds checking.
    /// </summary>
    /// <param name="index">The index of the child node to retrieve.</param>
    /// <returns>The child node at the specified index.</returns>
    /// <exception cref="InvalidOperationException">Thrown when index is out of range.</exception>
    public TreeNode2 GetChild(int index)
    {
        // Same range rule and exception as the indexer, so both accessors can be used
        // interchangeably.
        if (index < 0 || index >= Children.Count)
            throw new InvalidOperationException();

        return (TreeNode2)Children[index];
    }

    #endregion

    #region Calculation Methods

    /// <summary>
    /// Recursively calculates the total weight of this node and all child nodes.
    /// </summary>
    /// <returns>The total weight including all child node weights.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public double GetTotalWeight()
    {
        TreeNode2 child;
        // A null payload adds 0.0 instead of calling Metrics.CalculateVolume, so nodes without a
        // value still let their subtrees be summed.
        double totalWeight = GetPayload() == null ? 0.0 : Metrics.CalculateVolume(GetPayload());

        // Every child is cast to TreeNode2; a child of another NodeBase type in Children would
        // make this loop throw InvalidCastException.
        foreach (TreeNode2 item in Children)
        {
            child = item;
            // Recursion goes once per level of depth; each child's subtree total is added, so a
            // root worth 2.0 with children worth 1.5 and 0.5 gives 4.0.
            totalWeight += child.GetTotalWeight();
        }

        return totalWeight;
    }

    #endregion
}
