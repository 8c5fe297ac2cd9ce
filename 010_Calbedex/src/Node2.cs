/*
 * Plain tree node data with blob attributes: depth, a parent and two child links, a cache list, a
 * visibility flag and an index list.
 */
using System.Collections.Generic;

[VersionAttribute(2)]
[DataBlobAttribute(0)]
internal sealed class Node2
{
	public int Depth;

	[DataBlobAttribute(1)]
	public SeparatedList Cache = new SeparatedList(0);

	public Node2 Parent;

	public ModelTreeNode Left;

	public ModelTreeNode Right;

	public Document2 Shape;

	public TreeNode3 Mode;

	public BoundingBox Color;

	public bool Visible;

	public List<int> Indices;
}
