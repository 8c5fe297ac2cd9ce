/*
 * Tree node state holding a name, path, parent, children, and expanded and selected flags.
 */
using System.Collections.Generic;

internal sealed class TreeNodeData
{
    public string Name;
    public List<TreeNode> Children;
    public bool IsExpanded;
    public bool IsSelected;
    public TreeNode Parent;
    public string Path;
}
