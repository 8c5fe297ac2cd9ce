/*
 * An abstract tree node that keeps a parent link and a child list. Depth is found by walking
 * parent links up to the root, and enumeration runs over a copy of the children. The constructor
 * stores the parent but never adds the node to that parent's children.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

/// <summary>
/// A node in a tree, holding its parent and children.
/// </summary>
internal abstract class TreeNode3 : IEnumerable
{
    internal TreeNode3 parent;

    internal abstract TreeNode3 Accept(SeparatedList list);

    public TreeNode3(TreeNode3 parent = null)
    {
        this.children = new List<TreeNode3>();
        this.parent = parent;
    }

    internal List<TreeNode3> children;

    public IEnumerator GetEnumerator()
    {
        return new ChildEnumerator(this.children);
    }

    public bool HasEvenDepth()
    {
        return this.IsEvenNonRootDepth();
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private int ComputeDepth()
    {
        // Depth counts parent links, so a root is 0 and a child of the root is 1. The walk repeats
        // on every call, costing one step per ancestor.
        int depth = 0;
        TreeNode3 current = this.parent;
        while (current != null)
        {
            depth++;
            current = current.parent;
        }

        return depth;
    }

    public int GetDepth()
    {
        return this.ComputeDepth();
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private bool IsEvenNonRootDepth()
    {
        int depth = this.ComputeDepth();
        // The root is excluded even though 0 is even, so depths 2 and 4 return true while 0 and 1
        // return false.
        return depth != 0 && (depth & 1) == 0;
    }

    public int GetChildCount()
    {
        return this.children.Count;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void ClearChildren()
    {
        this.children.Clear();
    }

    /// <summary>
    /// Enumerates a snapshot of the children.
    /// </summary>
    private sealed class ChildEnumerator : IEnumerator
    {
        private readonly List<TreeNode3> items;

        private int position = -1;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public ChildEnumerator(List<TreeNode3> items)
        {
            // Because the enumerator works on a copy, children added or removed during enumeration
            // neither show up nor break it.
            this.items = new List<TreeNode3>(items);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool MoveNext()
        {
            this.position++;
            return this.position < this.items.Count;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void Reset()
        {
            this.position = -1;
        }

        public object Current
        {
            get
            {
                // Reading Current before the first MoveNext or after the last item throws, as the
                // IEnumerator contract expects.
                if (this.position < 0 || this.position >= this.items.Count)
                {
                    throw new InvalidOperationException();
                }

                return this.items[this.position];
            }
        }
    }
}
