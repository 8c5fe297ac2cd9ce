using System.Collections.Generic;

/// <summary>
/// Represents a node in a tree of <see cref="ArchiveHeader"/> items.
/// </summary>
[Version(2)]
[DataBlob(0)]
internal sealed class TreeNode
{
    /// <summary>
    /// The parent of the current node.
    /// </summary>
    public TreeNode Parent;

    /// <summary>
    /// The next sibling of the current node.
    /// </summary>
    public TreeNode Next;

    /// <summary>
    /// The item held by this node.
    /// </summary>
    public ArchiveHeader Value;

    /// <summary>
    /// The depth of this node.
    /// </summary>
    public int Depth;

    /// <summary>
    /// The list of child nodes of this node.
    /// </summary>
    public List<TreeNode> Children;

    /// <summary>
    /// Initializes a new instance of the <see cref="TreeNode"/> class.
    /// </summary>
    /// <param name="ubv">Item to assign to the node.</param>
    public TreeNode(ArchiveHeader ubv)
    {
        // Parent, Next, Children and Depth are left unset here, so Children is null until a caller
        // assigns it.
        this.Value = ubv;
    }
}
