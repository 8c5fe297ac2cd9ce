/*
 * A tree node that may hold a SeparatedList item. Accept adds children, and ComputeTotal sums
 * GeometryOps.Measure over the node and all of its descendants.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using Calbedex.Plugins.Core.Client.Shared.Models;

internal partial class TreeNode2 : TreeNode3
{
	private SeparatedList item;

	public TreeNode2(TreeNode3 parent = null) : base(parent) { }

	public SeparatedList GetItem()
	{
		return item;
	}

	private void SetItem(SeparatedList value)
	{
		item = value;
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal override TreeNode3 Accept(SeparatedList list)
	{
		TreeNode3 node = new TreeNode2(this);
		(node as TreeNode2).SetItem(list);
		children.Add(node);
		return node;
	}

	[IndexerName("Children")]
	public TreeNode2 this[int index]
	{
		get
		{
			// An out-of-range index throws InvalidOperationException, as in GetChildAt, and a
			// child that is not a TreeNode2 fails the cast.
			if (index < 0 || index >= children.Count)
			{
				throw new InvalidOperationException();
			}
			return (TreeNode2)(object)children[index];
		}
	}

	public TreeNode2 GetChildAt(int index)
	{
		if (index < 0 || index >= children.Count)
		{
			throw new InvalidOperationException();
		}
		return (TreeNode2)(object)children[index];
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public double ComputeTotal()
	{
		// A null item counts as 0. For example, a node measuring 2 whose children total 3 and 4
		// returns 9.
		double result = ((GetItem() != null) ? GeometryOps.Measure(GetItem()) : 0.0);
		foreach (TreeNode2 child in children)
		{
			result += child.ComputeTotal();
		}
		return result;
	}
}
