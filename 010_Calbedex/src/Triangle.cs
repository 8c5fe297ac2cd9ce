using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Threading;
using System.Windows;

/// <summary>
/// A triangle of three vertex items linked both ways: each vertex records this triangle while the
/// triangle holds it.
/// </summary>
internal sealed class Triangle
{
	private ModelItem2 first;
	private ModelItem2 second;
	private ModelItem2 third;
	private int index;

	public Triangle(ModelItem2 first, ModelItem2 second, ModelItem2 third, int index = 0)
	{
		if (first == null || second == null || third == null)
			throw new NullReferenceException(StringResolver.ResolveString(194202157));
		this.first = first;
		this.second = second;
		this.third = third;
		// Links are made only after all three vertices pass the null check, so a rejected triangle
		// leaves no vertex linked.
		first.AddLink(this);
		second.AddLink(this);
		third.AddLink(this);
		this.index = index;
	}

	/// <summary>
	/// Unlinks from all three vertices; the fields still refer to them.
	/// </summary>
	public void Detach()
	{
		first.RemoveLink(this);
		second.RemoveLink(this);
		third.RemoveLink(this);
	}

	public ModelItem2 GetFirst()
	{
		return first;
	}

	public ModelItem2 GetSecond()
	{
		return second;
	}

	public ModelItem2 GetThird()
	{
		return third;
	}

	public int GetIndex()
	{
		return index;
	}

	public void SetFirst(ModelItem2 value)
	{
		// The old vertex is unlinked before the new one is linked. A null value throws at AddLink,
		// after the old link is already gone.
		first.RemoveLink(this);
		first = value;
		first.AddLink(this);
	}

	public void SetSecond(ModelItem2 value)
	{
		second.RemoveLink(this);
		second = value;
		second.AddLink(this);
	}

	public void SetThird(ModelItem2 value)
	{
		third.RemoveLink(this);
		third = value;
		third.AddLink(this);
	}

	public bool HasDuplicateVertex()
	{
		if (first == second)
		{
			return true;
		}
		if (first == third)
		{
			return true;
		}
		return second == third;
	}

	public Vector33 ComputeNormal()
	{
		// Not normalized: its length is twice the area, and its direction follows the order first,
		// second, third. For example, (0,0,0), (1,0,0), (0,1,0) gives (0,0,1).
		return Vector33.Cross(second.GetRoot() - first.GetRoot(), third.GetRoot() - first.GetRoot());
	}

	public double ComputeArea()
	{
		// For the example above, 1 / 2 = 0.5.
		return ComputeNormal().Length() / 2.0;
	}

	public bool ContainsEdge(SpacingValidator edge)
	{
		// Only edges in the triangle's own order match; the reversed edge, from second to first,
		// does not.
		if (edge.GetStartNode() == first)
			return edge.GetEndNode() == second;
		if (edge.GetStartNode() == second)
			return edge.GetEndNode() == third;
		return edge.GetStartNode() == third && edge.GetEndNode() == first;
	}
}
