/*
 * Represents an axis-aligned rectangle with long coordinates and offers size, containment and
 * overlap tests. The false-flag constructor builds an inverted box, with Min at long.MaxValue and
 * Max at long.MinValue, so that the first min/max update narrows it and IsDegenerate reports it
 * until then.
 */
using System;

internal struct BoundingBox
{
	public long MinX;

	public long MinY;

	public long MaxX;

	public long MaxY;

	public BoundingBox(long minX, long minY, long maxX, long maxY)
	{
		MinX = minX;
		MinY = minY;
		MaxX = maxX;
		MaxY = maxY;
	}

	/// <summary>
	/// true gives an all-zero box, which is degenerate. false gives the inverted empty box.
	/// </summary>
	public BoundingBox(bool zeroed)
	{
		if (zeroed)
		{
			MinX = 0L;
			MinY = 0L;
			MaxX = 0L;
			MaxY = 0L;
		}
		else
		{
			MinX = long.MaxValue;
			MinY = long.MaxValue;
			MaxX = long.MinValue;
			MaxY = long.MinValue;
		}
	}

	public BoundingBox(BoundingBox other)
	{
		MinX = other.MinX;
		MinY = other.MinY;
		MaxX = other.MaxX;
		MaxY = other.MaxY;
	}

	public long Width()
	{
		return MaxX - MinX;
	}

	/// <summary>
	/// MinX stays fixed and only MaxX moves. SetHeight does the same on the Y axis.
	/// </summary>
	public void SetWidth(long width)
	{
		MaxX = MinX + width;
	}

	public long Height()
	{
		return MaxY - MinY;
	}

	public void SetHeight(long height)
	{
		MaxY = MinY + height;
	}

	/// <summary>
	/// A box with zero extent on either axis counts as degenerate, so a single point with Min equal
	/// to Max is degenerate.
	/// </summary>
	public bool IsDegenerate()
	{
		if (MaxY <= MinY)
		{
			return true;
		}
		if (MaxX <= MinX)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Integer division truncates toward zero, so MinX 1 and MaxX 4 give X 2.
	/// </summary>
	public ArchiveHeader Center()
	{
		return new ArchiveHeader((MinX + MaxX) / 2, (MinY + MaxY) / 2);
	}

	/// <summary>
	/// The comparisons are strict, so a point on an edge is outside. Contains(BoundingBox) below is
	/// inclusive.
	/// </summary>
	public bool Contains(ArchiveHeader point)
	{
		if (point.qwo > MinX && point.qwo < MaxX && point.qwp > MinY)
		{
			return point.qwp < MaxY;
		}
		return false;
	}

	public bool Contains(BoundingBox other)
	{
		if (other.MinX >= MinX && other.MaxX <= MaxX && other.MinY >= MinY)
		{
			return other.MaxY <= MaxY;
		}
		return false;
	}

	/// <summary>
	/// The test is inclusive, so boxes that only touch meet: X ranges [0,2] and [2,4] give max 2
	/// &lt;= min 2.
	/// </summary>
	public bool Intersects(BoundingBox other)
	{
		if (Math.Max(MinX, other.MinX) <= Math.Min(MaxX, other.MaxX) && Math.Max(MinY, other.MinY) <= Math.Min(MaxY, other.MaxY))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Corners run (MinX,MinY), (MaxX,MinY), (MaxX,MaxY), (MinX,MaxY), tracing the outline in
	/// order.
	/// </summary>
	[Version(1)]
	public SeparatedList ToPolygon()
	{
		SeparatedList polygon = new SeparatedList(4);
		polygon.Add(new ArchiveHeader(MinX, MinY));
		polygon.Add(new ArchiveHeader(MaxX, MinY));
		polygon.Add(new ArchiveHeader(MaxX, MaxY));
		polygon.Add(new ArchiveHeader(MinX, MaxY));
		return polygon;
	}
}
