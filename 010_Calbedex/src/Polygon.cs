using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

/// <summary>
///     The Polygon class. A closed outline of 2D points with its bounding box.
/// </summary>
internal sealed class Polygon
{
	private List<Point2D> _vertices = new List<Point2D>();
	private BoundingBox2 _bounds = new BoundingBox2();

	/// <summary>
	///     Builds the polygon from the given vertices.
	/// </summary>
	public Polygon(List<Point2D> vertices)
	{
		// The caller's list is kept as it is, so later AddVertex calls also add to that list.
		SetVertices(vertices);

		foreach (var vertex in vertices)
		{
			_bounds.Include(vertex);
		}
	}

	/// <summary>
	///     Builds an empty polygon.
	/// </summary>
	public Polygon()
	{
	}

	/// <summary>
	///     Returns the vertices.
	/// </summary>
	public List<Point2D> GetVertices()
	{
		// Adding to the returned list directly does not grow the bounding box.
		return _vertices;
	}

	private void SetVertices(List<Point2D> vertices)
	{
		_vertices = vertices;
	}

	/// <summary>
	///     Returns the bounding box.
	/// </summary>
	public BoundingBox2 GetBounds()
	{
		return _bounds;
	}

	/// <summary>
	///     Returns the average of all vertices.
	/// </summary>
	public Point2D GetCentroid()
	{
		var centroid = new Point2D(0d, 0d);

		foreach (var vertex in GetVertices())
		{
			centroid.X += vertex.X;
			centroid.Y += vertex.Y;
		}

		centroid.X /= GetVertices().Count();
		centroid.Y /= GetVertices().Count();

		return centroid;
	}

	/// <summary>
	///     Returns the enclosed area.
	/// </summary>
	public double GetArea()
	{
		// Shoelace sum; the square (0,0),(1,0),(1,1),(0,1) gives 1, and Math.Abs makes the winding
		// direction irrelevant.
		var area = 0d;

		for (var idx = 0; idx < GetVertices().Count; idx++)
		{
			var next = (idx + 1) % GetVertices().Count;
			area += GetVertices()[next].X * GetVertices()[idx].Y - GetVertices()[idx].X * GetVertices()[next].Y;
		}

		return Math.Abs(0.5 * area);
	}

	/// <summary>
	///     Returns the length of the outline.
	/// </summary>
	public double GetPerimeter()
	{
		var perimeter = 0d;

		// The modulo closes the outline from the last vertex back to the first.
		for (var idx = 0; idx < GetVertices().Count; idx++)
		{
			var next = GetVertices()[(idx + 1) % GetVertices().Count];
			perimeter += next.DistanceTo(GetVertices()[idx]);
		}

		return perimeter;
	}

	/// <summary>
	///     Adds a vertex and grows the bounding box.
	/// </summary>
	public void AddVertex(Point2D vertex)
	{
		_vertices.Add(vertex);
		_bounds.Include(vertex);
	}

	/// <summary>
	///     Returns true when the point lies inside the polygon.
	/// </summary>
	public bool ContainsPoint(Point2D point)
	{
		var inside = false;

		// Fewer than 3 vertices enclose nothing.
		if (GetVertices().Count < 3)
		{
			return false;
		}

		var previous = new Point2D(GetVertices()[GetVertices().Count - 1].X, GetVertices()[GetVertices().Count - 1].Y);

		for (var idx = 0; idx < GetVertices().Count; idx++)
		{
			var current = new Point2D(GetVertices()[idx].X, GetVertices()[idx].Y);

			Point2D left;
			Point2D right;

			if (current.X > previous.X)
			{
				left = previous;
				right = current;
			}
			else
			{
				left = current;
				right = previous;
			}

			// Even-odd rule: each edge that spans point.X and lies above the point flips the
			// state.
			if ((current.X < point.X) == (point.X <= previous.X)
					&& (point.Y - left.Y) * (right.X - left.X) < (right.Y - left.Y) * (point.X - left.X))
			{
				inside = !inside;
			}

			previous = current;
		}

		return inside;
	}

	/// <summary>
	///     Returns 0 when the polygons cross or this one lies inside the other,
	///     1 when the other lies inside this one, and -1 when they are apart.
	/// </summary>
	public int GetOverlapState(Polygon other)
	{
		// Any edge crossing decides the overlap before any containment test is made.
		for (var idx = 0; idx < _vertices.Count; idx++)
		{
			var start = _vertices[idx];
			var end = _vertices[(idx + 1) % _vertices.Count];

			for (var otherIdx = 0; otherIdx < other.GetVertices().Count; otherIdx++)
			{
				var otherStart = other.GetVertices()[otherIdx];
				var otherEnd = other.GetVertices()[(otherIdx + 1) % other.GetVertices().Count];

				var intersection = IntersectSegments(start, end, otherStart, otherEnd);

				if (intersection.HasValue)
				{
					return 0;
				}
			}
		}

		foreach (var vertex in GetVertices())
		{
			if (other.ContainsPoint(vertex))
			{
				return 0;
			}
		}

		foreach (var vertex in other.GetVertices())
		{
			if (ContainsPoint(vertex))
			{
				return 1;
			}
		}

		return -1;
	}

	/// <summary>
	///     Compares the polygon with a rectangle; -1 when the bounding boxes
	///     do not meet, else as <see cref="GetOverlapState"/>.
	/// </summary>
	public int CompareWithRectangle(BoundingBox2 rectangle)
	{
		if (!_bounds.Intersects(rectangle))
		{
			return -1;
		}

		// The corners go Min, (Min.X, Max.Y), Max, (Max.X, Min.Y), so the edges follow the
		// rectangle's outline.
		var rectanglePolygon = new Polygon();
		rectanglePolygon.AddVertex(rectangle.Min.XY);
		rectanglePolygon.AddVertex(new Point2D(rectangle.Min.X, rectangle.Max.Y));
		rectanglePolygon.AddVertex(rectangle.Max.XY);
		rectanglePolygon.AddVertex(new Point2D(rectangle.Max.X, rectangle.Min.Y));

		return GetOverlapState(rectanglePolygon);
	}

	/// <summary>
	///     Returns the crossing point of the two segments, or null.
	/// </summary>
	public static Point2D? IntersectSegments(Point2D start, Point2D end, Point2D otherStart, Point2D otherEnd)
	{
		var direction = end - start;
		var otherDirection = otherEnd - otherStart;
		var offset = otherStart - start;
		const double tolerance = 2e-05;

		var numerator = Point2D.Dot(offset, new Point2D(-direction.Y, direction.X));
		var otherNumerator = Point2D.Dot(offset, new Point2D(-otherDirection.Y, otherDirection.X));
		// A zero denominator means parallel edges; that case takes the else branch, where no
		// numerator can pass both tests, so it returns null.
		var denominator = Point2D.Dot(direction, new Point2D(-otherDirection.Y, otherDirection.X));

		if (denominator > 0d)
		{
			// The tolerance rejects crossings at or near a segment's ends, so edges that only
			// touch are not counted.
			if (numerator < 0d + tolerance || numerator + tolerance > denominator)
			{
				return null;
			}

			if (otherNumerator < 0d + tolerance || otherNumerator + tolerance > denominator)
			{
				return null;
			}
		}
		else
		{
			if (numerator + tolerance > 0d || numerator < denominator + tolerance)
			{
				return null;
			}

			if (otherNumerator + tolerance > 0d || otherNumerator < denominator + tolerance)
			{
				return null;
			}
		}

		// Example: (0,0)-(2,0) against (1,-1)-(1,1) gives numerator -2 and denominator -4, ratio
		// 0.5, point (1,0).
		var ratio = numerator / denominator;

		return otherStart + (otherEnd - otherStart) * ratio;
	}

	/// <summary>
	///     Writes the vertices to XML.
	/// </summary>
	public XElement ToXml()
	{
		var root = new XElement(StringResolver.ResolveString(194193732));

		foreach (var vertex in GetVertices())
		{
			var element = new XElement(StringResolver.ResolveString(194156694));
			element.SetAttributeValue(StringResolver.ResolveString(194123693), vertex.X);
			element.SetAttributeValue(StringResolver.ResolveString(194123685), vertex.Y);
			root.Add(element);
		}

		return root;
	}

	/// <summary>
	///     Reads a polygon from an XML string.
	/// </summary>
	public static Polygon FromXml(string xml)
	{
		return ParseXml(XElement.Parse(xml));
	}

	/// <summary>
	///     Reads a polygon from an XML element.
	/// </summary>
	public static Polygon ParseXml(XElement element)
	{
		var polygon = new Polygon();

		foreach (var vertexElement in element.Elements(StringResolver.ResolveString(194156694)))
		{
			// X and Y are joined with a separator into one string for Point2D.Parse; a vertex
			// element missing either attribute throws.
			var vertex = Point2D.Parse(vertexElement.Attribute(StringResolver.ResolveString(194123693)).Value
					+ StringResolver.ResolveString(194124230)
					+ vertexElement.Attribute(StringResolver.ResolveString(194123685)).Value);
			polygon.AddVertex(vertex);
		}

		return polygon;
	}
}
