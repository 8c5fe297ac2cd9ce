/*
 * Provides stateless planar helpers over Point2D: line and segment intersection, distances,
 * point-in-polygon tests and polygon cleanup. ClassifyPath judges an open polyline against a set
 * of polygons. Each vertex casts a segment to a far point, and the method counts crossings with
 * every polygon edge. Any crossing between path and polygon edges then forces 0. The result is 1
 * when every vertex tests inside, -1 when every vertex tests outside, and 0 when they are mixed,
 * the path crosses an edge, or the path is empty. The Remove methods edit the passed list in
 * place.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Numerics;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;

internal sealed class Geometry
{
	public static double Determinant(double a, double b, double c, double d)
	{
		return a * d - b * c;
	}

	/// <summary>
	/// The comparison is strict, so collinear points are not counter-clockwise. This makes touching
	/// or collinear cases fail the crossing test in SegmentsIntersect.
	/// </summary>
	private static bool IsCcw(Point2D a, Point2D b, Point2D c)
	{
		return (c.Y - a.Y) * (b.X - a.X) > (b.Y - a.Y) * (c.X - a.X);
	}

	/// <summary>
	/// Returns true only for a proper crossing: a1 and a2 lie on opposite sides of b, and b1 and b2
	/// lie on opposite sides of a.
	/// </summary>
	public static bool SegmentsIntersect(Point2D a1, Point2D a2, Point2D b1, Point2D b2)
	{
		if (IsCcw(a1, b1, b2) != IsCcw(a2, b1, b2))
		{
			return IsCcw(a1, a2, b1) != IsCcw(a1, a2, b2);
		}
		return false;
	}

	/// <summary>
	/// Intersects the infinite lines by Cramer's rule. For example, (0,0)-(2,2) and (0,2)-(2,0)
	/// give a denominator of -8 and numerators of -8, so the result is (1,1). Parallel lines make
	/// the denominator 0.
	/// </summary>
	public static Point2D IntersectLines(Point2D p1, Point2D p2, Point2D p3, Point2D p4)
	{
		double x1 = p1.X;
		double x2 = p2.X;
		double x3 = p3.X;
		double x4 = p4.X;
		double y1 = p1.Y;
		double y2 = p2.Y;
		double y3 = p3.Y;
		double y4 = p4.Y;
		return new Point2D(Determinant(Determinant(x1, y1, x2, y2), x1 - x2, Determinant(x3, y3, x4, y4), x3 - x4) / Determinant(x1 - x2, y1 - y2, x3 - x4, y3 - y4), Determinant(Determinant(x1, y1, x2, y2), y1 - y2, Determinant(x3, y3, x4, y4), y3 - y4) / Determinant(x1 - x2, y1 - y2, x3 - x4, y3 - y4));
	}

	/// <summary>
	/// num/num3 is the fraction s along the segment, and num2/num3 is the fraction t along
	/// start→end. Both must lie strictly inside (0,1) by at least tolerance (in unnormalized
	/// units), so endpoint hits return null. The sign of num3 chooses the inequalities, which
	/// avoids dividing first. Parallel input (num3 0) with a positive tolerance always returns
	/// null.
	/// </summary>
	public static Point2D? CircleCastSegment(Point2D start, Point2D end, Point2D segmentStart, Point2D segmentEnd, double tolerance)
	{
		Point2D direction = end - start;
		Point2D edge = segmentEnd - segmentStart;
		Point2D offset = segmentStart - start;
		double num = Point2D.Dot(offset, new Point2D(0.0 - direction.Y, direction.X));
		double num2 = Point2D.Dot(offset, new Point2D(0.0 - edge.Y, edge.X));
		double num3 = Point2D.Dot(direction, new Point2D(0.0 - edge.Y, edge.X));
		if (num3 > 0.0)
		{
			if (num < 0.0 + tolerance || num + tolerance > num3)
			{
				return null;
			}
			if (num2 < 0.0 + tolerance || num2 + tolerance > num3)
			{
				return null;
			}
		}
		else
		{
			if (num + tolerance > 0.0 || num < num3 + tolerance)
			{
				return null;
			}
			if (num2 + tolerance > 0.0 || num2 < num3 + tolerance)
			{
				return null;
			}
		}
		double num4 = num / num3;
		return segmentStart + (segmentEnd - segmentStart) * num4;
	}

	/// <summary>
	/// Returns 0 inside or on the rectangle. For example, point (5,1) with box (0,0)-(2,3) gives dx
	/// 3 and dy 0, so the distance is 3.
	/// </summary>
	public static double DistanceToRectangle(Point2D point, Point2D min, Point2D max)
	{
		double dx = System.Math.Max(0.0, System.Math.Max(min.X - point.X, point.X - max.X));
		double dy = System.Math.Max(0.0, System.Math.Max(min.Y - point.Y, point.Y - max.Y));
		return System.Math.Sqrt(dx * dx + dy * dy);
	}

	/// <summary>
	/// fillRule 1 selects even-odd, and any other value selects non-zero.
	/// </summary>
	public static int ClassifyPath(System.Collections.Generic.List<Point2D> path, System.Collections.Generic.List<System.Collections.Generic.List<Point2D>> polygons, int fillRule)
	{
		if (fillRule == 1)
		{
			return ClassifyEvenOdd(path, polygons);
		}
		return ClassifyNonZero(path, polygons);
	}

	/// <summary>
	/// Each vertex is inside when its segment to (1e30,1e30) crosses an odd number of edges across
	/// all polygons together. The (k+1) % Count index closes each polygon with its last edge.
	/// </summary>
	public static int ClassifyEvenOdd(System.Collections.Generic.List<Point2D> path, System.Collections.Generic.List<System.Collections.Generic.List<Point2D>> polygons)
	{
		Point2D farPoint = new Point2D(1e30, 1e30);
		bool inside = false;
		bool outside = false;
		for (int i = 0; i < path.Count; i++)
		{
			int num = 0;
			for (int j = 0; j < polygons.Count; j++)
			{
				for (int k = 0; k < polygons[j].Count; k++)
				{
					if (SegmentsIntersect(polygons[j][k % polygons[j].Count], polygons[j][(k + 1) % polygons[j].Count], path[i], farPoint))
					{
						num++;
					}
				}
			}
			if (num % 2 == 0)
			{
				outside = true;
			}
			else
			{
				inside = true;
			}
			// The method stops as soon as both outcomes have appeared, since the result can only
			// be 0.
			if (outside && inside)
			{
				return 0;
			}
		}
		// Tests the path as an open polyline with Count-1 segments. Any proper crossing with a
		// polygon edge means the path does not lie wholly on one side.
		for (int l = 0; l < polygons.Count; l++)
		{
			for (int m = 0; m < polygons[l].Count; m++)
			{
				for (int n = 0; n < path.Count - 1; n++)
				{
					if (SegmentsIntersect(polygons[l][m % polygons[l].Count], polygons[l][(m + 1) % polygons[l].Count], path[n], path[n + 1]))
					{
						return 0;
					}
				}
			}
		}
		if (inside)
		{
			return 1;
		}
		if (outside)
		{
			return -1;
		}
		return 0;
	}

	/// <summary>
	/// Each crossing adds or subtracts 1 depending on which side of the edge the vertex lies.
	/// Overlapping polygons with opposite orientation can therefore cancel to 0, which counts as
	/// outside.
	/// </summary>
	public static int ClassifyNonZero(System.Collections.Generic.List<Point2D> path, System.Collections.Generic.List<System.Collections.Generic.List<Point2D>> polygons)
	{
		Point2D farPoint = new Point2D(1e30, 1e30);
		bool inside = false;
		bool outside = false;
		for (int i = 0; i < path.Count; i++)
		{
			int num = 0;
			for (int j = 0; j < polygons.Count; j++)
			{
				for (int k = 0; k < polygons[j].Count; k++)
				{
					if (SegmentsIntersect(polygons[j][k % polygons[j].Count], polygons[j][(k + 1) % polygons[j].Count], path[i], farPoint))
					{
						if (IsCcw(path[i], polygons[j][k % polygons[j].Count], polygons[j][(k + 1) % polygons[j].Count]))
						{
							num--;
						}
						else
						{
							num++;
						}
					}
				}
			}
			if (num == 0)
			{
				outside = true;
			}
			else
			{
				inside = true;
			}
			if (outside && inside)
			{
				return 0;
			}
		}
		for (int l = 0; l < polygons.Count; l++)
		{
			for (int m = 0; m < polygons[l].Count; m++)
			{
				for (int n = 0; n < path.Count - 1; n++)
				{
					if (SegmentsIntersect(polygons[l][m % polygons[l].Count], polygons[l][(m + 1) % polygons[l].Count], path[n], path[n + 1]))
					{
						return 0;
					}
				}
			}
		}
		if (inside)
		{
			return 1;
		}
		if (outside)
		{
			return -1;
		}
		return 0;
	}

	/// <summary>
	/// SignedArea is the negative of the usual shoelace sum. The square (0,0),(1,0),(1,1),(0,1)
	/// gives -1, so this returns true for that counter-clockwise order in y-up axes.
	/// </summary>
	public static bool IsCounterClockwise(System.Collections.Generic.List<Point2D> polygon)
	{
		if (SignedArea(polygon) < 0.0)
		{
			return true;
		}
		return false;
	}

	public static double SignedArea(System.Collections.Generic.List<Point2D> polygon)
	{
		double num = 0.0;
		int num2 = 0;
		while (num2 < polygon.Count)
		{
			num += polygon[(num2 + 1) % polygon.Count].X * polygon[num2].Y - polygon[num2].X * polygon[(num2 + 1) % polygon.Count].Y;
			num2++;
		}
		return 0.5 * num;
	}

	/// <summary>
	/// The Point2D returned by FindLineIntersection holds line parameters, not coordinates. Only X
	/// (ua, along a) is used, and neither parameter is limited to [0,1], so the point can lie
	/// beyond either segment.
	/// </summary>
	public static Point2D? IntersectSegments(Point2D a1, Point2D a2, Point2D b1, Point2D b2)
	{
		Point2D? parameters = FindLineIntersection(a1, a2, b1, b2);
		if (!parameters.HasValue)
		{
			return null;
		}
		return new Point2D(a1.X + parameters.Value.X * (a2.X - a1.X), a1.Y + parameters.Value.X * (a2.Y - a1.Y));
	}

	/// <summary>
	/// A denominator below 1e-5 in magnitude is treated as parallel. For example, a (0,0)-(2,0) and
	/// b (1,-1)-(1,1) give a denominator of 4 and ua = ub = 0.5, which is the point (1,0).
	/// </summary>
	public static Point2D? FindLineIntersection(Point2D a1, Point2D a2, Point2D b1, Point2D b2)
	{
		double x = a1.X;
		double y = a1.Y;
		double x2 = a2.X;
		double y2 = a2.Y;
		double x3 = b1.X;
		double y3 = b1.Y;
		double x4 = b2.X;
		double y4 = b2.Y;
		double num = (y4 - y3) * (x2 - x) - (x4 - x3) * (y2 - y);
		if (System.Math.Abs(num) < 1E-05)
		{
			return null;
		}
		num = 1.0 / num;
		double ua = ((x4 - x3) * (y - y3) - (y4 - y3) * (x - x3)) * num;
		double ub = ((x2 - x) * (y - y3) - (y2 - y) * (x - x3)) * num;
		return new Point2D(ua, ub);
	}

	/// <summary>
	/// The projection on the segment direction picks the region: before start uses the start
	/// distance, past end uses the end distance, and otherwise the perpendicular distance along the
	/// unit normal is used.
	/// </summary>
	public static double DistanceToSegment(Point2D start, Point2D end, Point2D point)
	{
		Point2D direction = end - start;
		Point2D fromStart = point - start;
		if (Point2D.Dot(direction, fromStart) < 0.0)
		{
			return fromStart.Length();
		}
		Point2D fromEnd = point - end;
		if (Point2D.Dot(direction, fromEnd) > 0.0)
		{
			return fromEnd.Length();
		}
		Point2D normal = new Point2D(0.0 - direction.Y, direction.X);
		normal.Normalize();
		return System.Math.Abs(Point2D.Dot(normal, fromStart));
	}

	/// <summary>
	/// The normal is the direction turned +90°. For example, start (0,0) and end (1,0) with point
	/// (0,2) give 2, and (0,-2) gives -2.
	/// </summary>
	public static double SignedDistanceToLine(Point2D start, Point2D end, Point2D point)
	{
		Point2D direction = end - start;
		direction.Normalize();
		Point2D fromStart = point - start;
		Point2D normal = new Point2D(0.0 - direction.Y, direction.X);
		normal.Normalize();
		return Point2D.Dot(normal, fromStart);
	}

	/// <summary>
	/// Folds even-odd tests starting from requireAll, AND when true and OR when false. An empty
	/// polygon list returns requireAll.
	/// </summary>
	public static bool CombinePointTests(Point2D point, System.Collections.Generic.List<System.Collections.Generic.List<Point2D>> polygons, bool requireAll)
	{
		List<Point2D> list = null;
		bool flag = requireAll;
		foreach (System.Collections.Generic.List<Point2D> item in polygons)
		{
			list = item;
			if (requireAll)
			{
				flag &= IsInsideEvenOdd(point, list);
			}
			else
			{
				flag |= IsInsideEvenOdd(point, list);
			}
		}
		return flag;
	}

	/// <summary>
	/// Returns twice the signed triangle area, which is positive when a, b, c turn
	/// counter-clockwise in y-up axes and 0 when they are collinear.
	/// </summary>
	public static double Orientation(Point2D a, Point2D b, Point2D c)
	{
		return (b.X - a.X) * (c.Y - a.Y) - (c.X - a.X) * (b.Y - a.Y);
	}

	/// <summary>
	/// An upward edge with the point on its left adds 1, and a downward edge with the point on its
	/// right subtracts 1. The half-open Y tests (&lt;= and &gt;) count a vertex at the point's
	/// height only once.
	/// </summary>
	public static int WindingNumber(Point2D point, System.Collections.Generic.List<Point2D> polygon)
	{
		int count = polygon.Count;
		int num = 0;
		for (int i = 0; i < count; i++)
		{
			if (polygon[i].Y <= point.Y)
			{
				if (polygon[(i + 1) % count].Y > point.Y && Orientation(polygon[i], polygon[(i + 1) % count], point) > 0.0)
				{
					num++;
				}
			}
			else if (polygon[(i + 1) % count].Y <= point.Y && Orientation(polygon[i], polygon[(i + 1) % count], point) < 0.0)
			{
				num--;
			}
		}
		return num;
	}

	public static bool IsInsideWinding(Point2D point, System.Collections.Generic.List<Point2D> polygon)
	{
		return WindingNumber(point, polygon) != 0;
	}

	/// <summary>
	/// Casts a ray toward +X. An edge that spans the point's Y counts when both ends lie to the
	/// right, or when it has one end on each side and meets the horizontal line to the right. Edges
	/// wholly to the left are skipped.
	/// </summary>
	public static bool IsInsideEvenOdd(Point2D point, System.Collections.Generic.List<Point2D> polygon)
	{
		int num = 0;
		for (int i = 1; i <= polygon.Count; i++)
		{
			if (polygon[i - 1].Y > point.Y != polygon[i % polygon.Count].Y > point.Y)
			{
				if (polygon[i - 1].X > point.X && polygon[i % polygon.Count].X > point.X)
				{
					num++;
				}
				else if (polygon[i - 1].X > point.X != polygon[i % polygon.Count].X > point.X && IntersectLines(polygon[i - 1], polygon[i % polygon.Count], new Point2D(point.X, point.Y), new Point2D(point.X + 1.0, point.Y)).X > point.X)
				{
					num++;
				}
			}
		}
		if (num % 2 != 0)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Walks backward and compares each vertex with the next one, where the last vertex's next is
	/// index 0. The next vertex is removed when it lies closer than tolerance.
	/// </summary>
	public static void RemoveNearPoints(System.Collections.Generic.List<Point2D> polygon, double tolerance)
	{
		for (int num = polygon.Count - 1; num >= 0; num--)
		{
			if (polygon[num].DistanceTo(polygon[(num + 1) % polygon.Count]) < tolerance)
			{
				polygon.RemoveAt((num + 1) % polygon.Count);
			}
		}
	}

	/// <summary>
	/// When the two unit edge vectors around the middle vertex have |dot| within tolerance of 1,
	/// the path runs straight or doubles back there, so the middle vertex is removed. For example,
	/// a tolerance of 0.001 accepts |cos| &gt; 0.999.
	/// </summary>
	public static void RemoveCollinear(System.Collections.Generic.List<Point2D> polygon, double tolerance)
	{
		for (int num = polygon.Count - 1; num >= 0; num--)
		{
			Point2D previous = polygon[num];
			Point2D current = polygon[(num + 1) % polygon.Count];
			Point2D next = polygon[(num + 2) % polygon.Count];
			Point2D first = current - previous;
			Point2D second = next - current;
			first.Normalize();
			second.Normalize();
			double num2 = System.Math.Abs(Point2D.Dot(first, second));
			if (num2 < 1.0 + tolerance && num2 > 1.0 - tolerance)
			{
				polygon.RemoveAt((num + 1) % polygon.Count);
			}
		}
	}
}
