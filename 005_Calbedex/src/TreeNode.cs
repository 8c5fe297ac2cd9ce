/*
 * Base for tree nodes that keep a parent link and a child list, enumerate their children and
 * compute depth by walking up through parents. Setting Parent in the constructor does not add the
 * node to the parent's Children, so the two links are set separately.
 */
using System;
using System.Collections.Generic;
using System.Collections;

internal abstract class TreeNode : IEnumerable
{
    internal TreeNode Parent;
    internal abstract TreeNode CreateChild(ItemList items);

    public TreeNode(TreeNode parent = null)
    {
        Children = new List<TreeNode>();
        Parent = parent;
    }

    internal List<TreeNode> Children;

    public IEnumerator GetEnumerator()
    {
        return new ChildEnumerator(Children);
    }

    /// <summary>
    /// Returns true only at even non-root depths such as 2, 4 and 6; depth 0 and odd depths give
    /// false.
    /// </summary>
    public bool HasOddDepth()
    {
        return IsAtEvenNonRootDepth();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    private int GetRecursiveDepth()
    {
        // Counts parent links up to the root, so the root is depth 0 and a grandchild depth 2;
        // every call costs time in proportion to depth.
        int depth = 0;

        TreeNode p = Parent;
        while (p != null)
        {
            depth++;
            p = p.Parent;
        }
        return depth;
    }

    public int Depth()
    {
        return GetRecursiveDepth();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    private bool IsAtEvenNonRootDepth()
    {
        int depth = GetRecursiveDepth();
        return depth != 0 && (depth & 1) == 0;
    }

    public int ChildCount()
    {
        return Children.Count;
    }

    /// <summary>
    /// Removes the children from this list only; their Parent fields still point here.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    public void ClearChildren()
    {
        ((System.Collections.IList)Children).Clear();
    }

    #region nested collection helper class
    private sealed class ChildEnumerator : IEnumerator
    {
        private readonly List<TreeNode> _collection;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public ChildEnumerator(List<TreeNode> list)
        {
            // Copies the list, so adding or removing children during enumeration does not change
            // what this enumerator yields.
            _collection = new List<TreeNode>(list);
        }
        private int _position = -1;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public bool MoveNext()
        {
            _position++;
            return _position < _collection.Count;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void Reset()
        {
            _position = -1;
        }

        /// <summary>
        /// Throws before the first MoveNext and after MoveNext has returned false.
        /// </summary>
        public object Current
        {
            get
            {
                if (_position < 0)
                {
                    throw new InvalidOperationException();
                }

                if (_position < _collection.Count)
                {
                    return _collection[_position];
                }

                throw new InvalidOperationException();
            }
        }
    }
    #endregion
}
