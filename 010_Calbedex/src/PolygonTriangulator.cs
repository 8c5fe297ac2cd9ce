/*
 * Splits a polygon into triangles by ear clipping and also measures its bounding size and area.
 * Triangulate checks the orientation with ComputeSignedArea and stores the vertices in Points,
 * reversed when the signed area is negative. BuildRing then links them into a circular list, and
 * ClipEars cuts off one ear at a time, emitting index triples. GetExtents(), GetArea and the
 * containment test all read whatever Points currently holds.
 */
using System;

internal sealed class PolygonTriangulator
{
	public Point2D[] Points;

	/// <summary>
	/// Entry node of the ring built by the last Triangulate call.
	/// </summary>
	private Node head;

	/// <summary>
	/// Starting values for the min/max scan in GetExtents. An empty array leaves them untouched, so
	/// width and height come out as -2E+10.
	/// </summary>
	public static float Sentinel = 1E+10f;

	/// <summary>
	/// The result depends on the value of Point2D.vhx for B−A and C−A, after vib is applied to
	/// both. Strict mode needs that value below -1E-05, while quick mode accepts anything below
	/// 1E-05, so nearly collinear triples also pass. When A is repeated as B or C, the result is
	/// always false.
	/// </summary>
	private bool IsConvex(Point2D A, Point2D B, Point2D C, bool bquick)
	{
		if (C == A || B == A)
		{
			return false;
		}
		Point2D c = B - A;
		Point2D ac = C - A;
		c.vib();
		ac.vib();
		double num = Point2D.vhx(c, ac);
		if (bquick)
		{
			if (num < 1E-05)
			{
				return true;
			}
		}
		else if (num < -1E-05)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// D counts as inside only when none of the three edge checks returns true. Quick mode lets
	/// those checks pass more easily, so fewer points count as inside.
	/// </summary>
	private bool IsInsideTriangle(Point2D A, Point2D B, Point2D C, Point2D D, bool bquick)
	{
		if (IsConvex(B, A, D, bquick) || IsConvex(C, B, D, bquick) || IsConvex(A, C, D, bquick))
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Clipped vertices are never removed from Points, so they are still tested against later ears.
	/// </summary>
	private bool ContainsAnyPoint(Point2D A, Point2D B, Point2D C, bool bquick)
	{
		Point2D[] array = Points;
		foreach (Point2D point in array)
		{
			if (point != A && point != B && point != C && IsInsideTriangle(A, B, C, point, bquick))
			{
				return true;
			}
		}
		return false;
	}

	public void GetExtents(out float fwidth, out float fheight)
	{
		GetExtents(Points, out fwidth, out fheight);
	}

	public void GetExtents(Point2D[] pointArray, out float fwidth, out float fheight)
	{
		try
		{
			Point2D min = new Point2D(Sentinel, Sentinel);
			Point2D max = new Point2D(0f - Sentinel, 0f - Sentinel);
			for (int i = 0; i < pointArray.Length; i++)
			{
				if (pointArray[i].X < min.X)
				{
					min.X = pointArray[i].X;
				}
				if (pointArray[i].Y < min.Y)
				{
					min.Y = pointArray[i].Y;
				}
				if (pointArray[i].X > max.X)
				{
					max.X = pointArray[i].X;
				}
				if (pointArray[i].Y > max.Y)
				{
					max.Y = pointArray[i].Y;
				}
			}
			fwidth = (float)(max.X - min.X);
			fheight = (float)(max.Y - min.Y);
		}
		catch (Exception)
		{
			throw;
		}
	}

	public double GetArea()
	{
		return Math.Abs(ComputeSignedArea(Points));
	}

	/// <summary>
	/// Builds a fan sum around pointList[0]: each consecutive pair adds vhx(next − first, current −
	/// first), and the total is halved. Fewer than three points give 0, and an empty array throws.
	/// </summary>
	public double ComputeSignedArea(Point2D[] pointList)
	{
		double num = 0.0;
		Point2D vector = pointList[0];
		for (int i = 1; i < pointList.Length - 1; i++)
		{
			Point2D b = pointList[i];
			Point2D v = pointList[i + 1];
			num += Point2D.vhx(v - vector, b - vector);
		}
		return num * 0.5;
	}

	public int[] Triangulate(Point2D[] blt, bool bflip)
	{
		double num = ComputeSignedArea(blt);
		if (num < 0.0)
		{
			// For 4 points, Points[0] = blt[3]. BuildRing with bFlipX gives that node Index 3, so
			// the output indices still point into blt.
			Points = new Point2D[blt.Length];
			for (int i = blt.Length - 1; i >= 0; i--)
			{
				Points[i] = blt[blt.Length - 1 - i];
			}
			head = BuildRing(Points, bFlipX: true);
		}
		else
		{
			Points = blt;
			head = BuildRing(blt, bFlipX: false);
		}
		int[] array = ClipEars(head);
		// Swapping the second and third index of each triple reverses the winding of every
		// triangle.
		if (num < 0.0 & bflip)
		{
			int[] array2 = new int[array.Length];
			for (int j = 0; j < array.Length / 3; j++)
			{
				array2[j * 3] = array[j * 3];
				array2[j * 3 + 1] = array[j * 3 + 2];
				array2[j * 3 + 2] = array[j * 3 + 1];
			}
			return array2;
		}
		return array;
	}

	/// <summary>
	/// Each node's Index is its position in the caller's array. At least two points are needed,
	/// because with one point the last-node variable stays null.
	/// </summary>
	private Node BuildRing(Point2D[] pointList, bool bFlipX)
	{
		Node first = new Node();
		Node current = first;
		Node node = null;
		current.Value = pointList[0];
		if (bFlipX)
		{
			current.Index = pointList.Length - 1;
		}
		else
		{
			current.Index = 0;
		}
		for (int i = 1; i < pointList.Length; i++)
		{
			node = new Node();
			if (bFlipX)
			{
				node.Index = pointList.Length - i - 1;
			}
			else
			{
				node.Index = i;
			}
			current.Next = node;
			node.Value = pointList[i];
			current = node;
		}
		node.Next = first;
		return first;
	}

	/// <summary>
	/// Emits a convex triple with no point inside it as an ear and unlinks its middle node. The
	/// walk stops when two nodes remain or after 100 × n steps. After 30 × n steps, the containment
	/// test switches to quick mode.
	/// </summary>
	private int[] ClipEars(Node pVertex)
	{
		System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int>();
		Node node = pVertex;
		int num = 0;
		while (num < 100 * Points.Length)
		{
			num++;
			Point2D p1 = node.Value;
			Point2D p2 = node.Next.Value;
			Point2D p3 = node.Next.Next.Value;
			if (IsConvex(p1, p2, p3, bquick: false) && !ContainsAnyPoint(p1, p2, p3, num > 30 * Points.Length))
			{
				list.Add(node.Index);
				list.Add(node.Next.Index);
				list.Add(node.Next.Next.Index);
				node.Next = node.Next.Next;
			}
			if (node.Next.Next == node)
			{
				break;
			}
			node = node.Next;
		}
		return list.ToArray();
	}
}
