/*
 * Mutable record for one tree node: its depth, parent link, two view elements, layout, style,
 * source, expansion state and children stored as integer indexes.
 */
using System.Collections.Generic;

internal sealed class TreeNode {
    public int Depth;
    public TreeNode? Parent;
    public ViewElement? Primary;
    public ViewElement? Secondary;
    public LayoutInfo? Layout;
    public StyleInfo? Style;
    public SourceInfo? Source;
    public bool IsExpanded;
    public List<int>? ChildIndexes;
    /// <summary>
    /// Each node is built with its own new buffer.
    /// </summary>
    public ItemBuffer Buffer = new ItemBuffer(0);

    public TreeNode() {
    }
}
