/*
 * Tree node that can be compared for equality with other nodes and reports its path, child
 * strings, parent, root and whether it is the root.
 */
using System;
using System.Collections.Generic;

internal interface IHierarchyNode : IEquatable<IHierarchyNode>
{
    string GetPath();
    IReadOnlyList<string> GetChildren();
    IHierarchyNode GetParent();
    IHierarchyNode GetRoot();
    bool IsRoot();
}
