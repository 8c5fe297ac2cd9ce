/*
 * Builds 2D segments that each carry a left and a right region id from a list of edges, and
 * answers side, crossing and box-clipping questions about them. The constructor puts every segment
 * into one canonical direction and works out a normal and an offset. SignedDistance, SideId and
 * the box tests all rely on those two values. BuildSegments groups the edges by direction and then
 * by overlap, splits each overlapping group at its sorted endpoints, and emits one segment per
 * span covered by an edge. ToData packs the normal, offset and ids into a flat struct.
 */
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// 2D线段
/// </summary>
internal sealed class BoundarySegment
{
	public Point2D Start;
	public Point2D End;
	/// <summary>
	/// The normal and offset are fixed at construction from the canonical direction. They define
	/// the line that SignedDistance measures from, so the sign convention is the same for every
	/// segment.
	/// </summary>
	private Point2D normal;
	private double offset;
	public uint LeftId;
	public uint RightId;
	/// <summary>
	/// Segments are reoriented so that the direction has positive X, or is straight up when X is
	/// zero. The two ids swap when the segment is flipped. For example, from (3,1) to (1,1) becomes
	/// Start (1,1), End (3,1), with LeftId = secondId and RightId = firstId.
	/// </summary>
	public BoundarySegment(Point2D from, Point2D to, uint firstId, uint secondId)
	{
		Point2D direction = to - from;
		double length = direction.vhq();
		if (direction.X > 0.0 || (direction.X == 0.0 && direction.Y > 0.0))
		{
			LeftId = firstId;
			RightId = secondId;
			offset = Point2D.vhx(from, to) / length;
			Start = from;
			End = to;
		}
		else
		{
			direction = -direction;
			LeftId = secondId;
			RightId = firstId;
			offset = Point2D.vhx(to, from) / length;
			Start = to;
			End = from;
		}
		normal = new Point2D(0.0 - direction.Y, direction.X) / length;
	}
	public double SignedDistance(Point2D point)
	{
		return Point2D.vhu(normal, point) + offset;
	}
	/// <summary>
	/// A point with a signed distance of exactly zero lies on the line and counts as the right
	/// side.
	/// </summary>
	public uint SideId(Point2D point)
	{
		if (SignedDistance(point) >= 0.0)
		{
			return RightId;
		}
		return LeftId;
	}
	/// <summary>
	/// t is the parameter along this segment and otherT is the parameter along other. With
	/// unboundedOther set, other is treated as an infinite line, so only t must fall in [0,1]. For
	/// crossing lines the intersection is computed even when the method returns false.
	/// </summary>
	public bool Intersect(BoundarySegment other, out Point2D intersection, out bool collinear, bool unboundedOther)
	{
		Point2D toOther = other.Start - Start;
		Point2D direction = End - Start;
		Point2D otherDirection = other.End - other.Start;
		double crossToDirection = Point2D.vhx(toOther, direction);
		double crossToOther = Point2D.vhx(toOther, otherDirection);
		double crossDirections = Point2D.vhx(direction, otherDirection);
		intersection = Point2D.vgv();
		// A zero cross product with parallel directions means the lines are collinear. The result then
		// depends only on whether other.Start falls strictly between Start and End on some axis,
		// and the point reported is Start, not a computed crossing.
		if (crossToDirection == 0.0 && crossDirections == 0.0)
		{
			if ((other.Start.X - Start.X < 0.0 != other.Start.X - End.X < 0.0) || (other.Start.Y - Start.Y < 0.0 != other.Start.Y - End.Y < 0.0))
			{
				intersection = Start;
				collinear = true;
				return true;
			}
			collinear = true;
			return false;
		}
		// The lines are parallel but not on the same line, so nothing meets. The intersection
		// keeps the value from vgv().
		if (crossDirections == 0.0)
		{
			collinear = false;
			return false;
		}
		double t = crossToOther / crossDirections;
		double otherT = crossToDirection / crossDirections;
		intersection = Start + direction * t;
		collinear = false;
		return 0.0 <= t && t <= 1.0 && (unboundedOther || (0.0 <= otherT && otherT <= 1.0));
	}
	/// <summary>
	/// The first test checks whether the four box corners all lie on one side of the infinite line.
	/// The second test rejects segments whose endpoints both lie beyond the same box side, which
	/// treats uif as the minimum corner and uig as the maximum corner. The method returns true only
	/// when neither test rejects.
	/// </summary>
	public bool Intersect(BoundingBox2 box)
	{
		bool[] array = new bool[4]
		{
			SignedDistance(box.uif) >= 0.0,
			SignedDistance(new Point2D(box.uif.X, box.uig.Y)) >= 0.0,
			SignedDistance(box.uig) >= 0.0,
			SignedDistance(new Point2D(box.uig.X, box.uif.Y)) >= 0.0
		};
		bool sameSide = true;
		for (int i = 1; i < 4; i++)
		{
			if (array[i] != array[0])
			{
				sameSide = false;
				break;
			}
		}
		if (sameSide)
		{
			return false;
		}
		if ((Start.X > box.uig.X && End.X > box.uig.X) || (Start.X < box.uif.X && End.X < box.uif.X) || (Start.Y > box.uig.Y && End.Y > box.uig.Y) || (Start.Y < box.uif.Y && End.Y < box.uif.Y))
		{
			return false;
		}
		return true;
	}
	/// <summary>
	/// Clips the segment to the box. When both endpoints are inside, the whole segment is returned.
	/// When one endpoint is inside, first is that endpoint and second is the crossing with the
	/// first box edge hit, tried in the order bottom, top, left, right. If that edge is collinear
	/// with the segment, the edge's own endpoints are returned instead.
	/// </summary>
	public bool Intersect(BoundingBox2 box, out Point2D first, out Point2D second, out bool startInside, out bool endInside)
	{
		startInside = box.uit(Start);
		endInside = box.uit(End);
		if (startInside && endInside)
		{
			first = Start;
			second = End;
			return true;
		}
		bool result = false;
		// The ids of these box edges are unused. The constructor reorients each edge, so bottom
		// and top run left to right, and left and right run upward.
		BoundarySegment bottom = new BoundarySegment(box.uif, new Point2D(box.uig.X, box.uif.Y), 0u, 0u);
		BoundarySegment top = new BoundarySegment(new Point2D(box.uif.X, box.uig.Y), box.uig, 0u, 0u);
		BoundarySegment left = new BoundarySegment(box.uif, new Point2D(box.uif.X, box.uig.Y), 0u, 0u);
		BoundarySegment right = new BoundarySegment(box.uig, new Point2D(box.uig.X, box.uif.Y), 0u, 0u);
		if (startInside || endInside)
		{
			first = (startInside ? Start : End);
			if (Intersect(bottom, out second, out var collinear, unboundedOther: false))
			{
				if (collinear)
				{
					first = bottom.Start;
					second = bottom.End;
				}
				return true;
			}
			if (Intersect(top, out second, out collinear, unboundedOther: false))
			{
				if (collinear)
				{
					first = top.Start;
					second = top.End;
				}
				return true;
			}
			if (Intersect(left, out second, out collinear, unboundedOther: false))
			{
				if (collinear)
				{
					first = left.Start;
					second = left.End;
				}
				return true;
			}
			if (Intersect(right, out second, out collinear, unboundedOther: false))
			{
				if (collinear)
				{
					first = right.Start;
					second = right.End;
				}
				return true;
			}
		}
		else
		{
			// Each call writes into hits[hitCount] even when it misses, and the next call
			// overwrites that slot. Only hits that succeed advance the index, so the first two
			// crossings found end up in first and second.
			int hitCount = 0;
			Point2D[] hits = new Point2D[4];
			if (Intersect(bottom, out hits[hitCount], out var collinear, unboundedOther: false))
			{
				hitCount++;
				result = true;
			}
			if (Intersect(top, out hits[hitCount], out collinear, unboundedOther: false))
			{
				hitCount++;
				result = true;
			}
			if (Intersect(left, out hits[hitCount], out collinear, unboundedOther: false))
			{
				hitCount++;
				result = true;
			}
			if (Intersect(right, out hits[hitCount], out collinear, unboundedOther: false))
			{
				hitCount++;
				result = true;
			}
			first = hits[0];
			second = hits[1];
		}
		return result;
	}
	/// <summary>
	/// The offset is narrowed to float. The normal is converted through vgw, so the packed values
	/// can lose precision.
	/// </summary>
	public SegmentData ToData()
	{
		SegmentData result = default(SegmentData);
		result.Normal = normal.vgw();
		result.Offset = (float)offset;
		result.LeftId = LeftId;
		result.RightId = RightId;
		return result;
	}
	/// <summary>
	/// An edge joins the first direction key whose vhx with its qzb is within 0.05 in absolute
	/// value. Each key is the qzb of the first edge that opened the group. Direction groups with a
	/// single edge become a segment straight away, with outsideId as the other side.
	/// </summary>
	public static List<BoundarySegment> BuildSegments(List<Edge> edges, uint outsideId, double tolerance)
	{
		double paramTolerance = 0.001;
		double parallelTolerance = 0.05;
		List<BoundarySegment> segments = new List<BoundarySegment>();
		Dictionary<Point2D, List<int>> directionGroups = new Dictionary<Point2D, List<int>>();
		for (int i = 0; i < edges.Count; i++)
		{
			bool isNewDirection = true;
			Edge edge = edges[i];
			foreach (Point2D key in directionGroups.Keys)
			{
				if (Math.Abs(Point2D.vhx(edge.qzb, key)) < parallelTolerance)
				{
					directionGroups[key].Add(i);
					isNewDirection = false;
					break;
				}
			}
			if (isNewDirection)
			{
				directionGroups[edge.qzb] = new List<int> { i };
			}
		}
		List<List<int>> overlapGroups = new List<List<int>>();
		foreach (KeyValuePair<Point2D, List<int>> item in directionGroups)
		{
			if (item.Value.Count <= 1)
			{
				Edge single = edges[item.Value[0]];
				segments.Add(new BoundarySegment(single.qyz, single.qza, single.qzd, outsideId));
				continue;
			}
			// Inside one direction group, an edge joins the first overlap group that has any
			// member passing the qzh test. Otherwise it opens a new group, so a chain of overlaps
			// is merged only in the order the edges arrive.
			int nextGroup = 0;
			Dictionary<int, List<int>> groups = new Dictionary<int, List<int>>();
			foreach (int index in item.Value)
			{
				bool isNewGroup = true;
				foreach (int groupKey in groups.Keys)
				{
					foreach (int member in groups[groupKey])
					{
						if (edges[index].qzh(edges[member], out var _, out var _, tolerance))
						{
							groups[groupKey].Add(index);
							isNewGroup = false;
							break;
						}
					}
					if (!isNewGroup)
					{
						break;
					}
				}
				if (isNewGroup)
				{
					groups[nextGroup++] = new List<int> { index };
				}
			}
			overlapGroups.AddRange(groups.Values.ToList());
		}
		foreach (List<int> group in overlapGroups)
		{
			if (group.Count <= 1)
			{
				Edge single = edges[group[0]];
				segments.Add(new BoundarySegment(single.qyz, single.qza, single.qzd, outsideId));
				continue;
			}
			// Endpoints shared by several edges are merged only when Point2D compares them equal.
			// They are then ordered by their qzg parameter along the group's first edge.
			HashSet<Point2D> pointSet = new HashSet<Point2D>();
			foreach (int index in group)
			{
				pointSet.Add(edges[index].qyz);
				pointSet.Add(edges[index].qza);
			}
			List<Point2D> points = pointSet.ToList();
			Edge reference = edges[group[0]];
			List<double> sortList = new List<double>();
			foreach (Point2D point in points)
			{
				sortList.Add(reference.qzg(point));
			}
			List<int> order = Enumerable.Range(0, points.Count).ToList();
			order.Sort((int a, int b) => sortList[a].CompareTo(sortList[b]));
			Dictionary<int, List<int>> edgesAtPoint = new Dictionary<int, List<int>>();
			foreach (int pointIndex in order)
			{
				edgesAtPoint[pointIndex] = new List<int>();
				foreach (int index in group)
				{
					double param = edges[index].qzg(points[pointIndex]);
					// An edge covers a point when its parameter lies in [-0.001, 1.001]. For
					// example, 1.0005 counts as covered, while 1.002 does not.
					if (param >= 0.0 - paramTolerance && param <= 1.0 + paramTolerance)
					{
						edgesAtPoint[pointIndex].Add(index);
					}
				}
			}
			for (int j = 0; j < order.Count - 1; j++)
			{
				Point2D from = points[order[j]];
				Point2D to = points[order[j + 1]];
				Point2D direction = to - from;
				direction.vib();
				List<int> collection = edgesAtPoint[order[j]];
				List<int> collection2 = edgesAtPoint[order[j + 1]];
				List<int> shared = collection.Intersect(collection2).ToList();
				// A span between neighbouring points that no single edge covers becomes a gap with
				// no segment.
				if (shared.Count == 0)
				{
					continue;
				}
				int firstEdge = shared[0];
				uint ownerId = edges[firstEdge].qzd;
				uint otherId = outsideId;
				// The first covering edge owns the span. Only when exactly two edges cover it does
				// the second edge's id replace outsideId, so with three or more edges the extra
				// ones are ignored.
				if (shared.Count == 2)
				{
					otherId = edges[shared[1]].qzd;
				}
				// The ids are swapped when the span runs against the owning edge's qzb. This keeps
				// the owner on the same side the edge would have given it.
				if (direction.vhu(edges[firstEdge].qzb) < 0.0)
				{
					segments.Add(new BoundarySegment(from, to, otherId, ownerId));
				}
				else
				{
					segments.Add(new BoundarySegment(from, to, ownerId, otherId));
				}
			}
		}
		return segments;
	}
	public struct SegmentData
	{
		public FaceAttribute Normal;
		public float Offset;
		public uint LeftId;
		public uint RightId;
	}
}
