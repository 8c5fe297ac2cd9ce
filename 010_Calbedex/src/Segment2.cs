/*
 * Clips 2D segments against planes in 3D space. ClipAgainst lifts the endpoints to Vector33, moves
 * any endpoint on the negative side of each plane back onto it, and drops results no longer than
 * 0.001. ClipAll keeps the clipped segments that survive, while SplitAll clips against mirrored
 * planes and keeps the pieces outside the clipped middle.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal struct Segment2
{
	public int Id;

	public Vector32 Start;

	public Vector32 End;

	public Segment2? ClipAgainst(List<Plane> planes)
	{
		Vector33 start = this.Start.ToVector33();
		Vector33 end = this.End.ToVector33();
		foreach (Plane plane in planes)
		{
			// Direction is recomputed for each plane because earlier planes may already have moved
			// an endpoint.
			Vector33 direction = end - start;
			Vector33 normal = plane.GetNormal();
			double denominator = normal.Dot(direction);
			// A plane nearly parallel to the segment is skipped, even if the segment lies behind
			// it.
			if (Math.Abs(denominator) > 1E-05)
			{
				double startDistance = start.Dot(plane.GetNormal()) + plane.Offset;
				double endDistance = end.Dot(plane.GetNormal()) + plane.Offset;
				if (startDistance < 0.0)
				{
					// Moves the point onto the plane: with start distance -2 and end distance 2,
					// the denominator is 4, so start moves half the direction and lands on the
					// midpoint.
					start -= startDistance / denominator * direction;
				}
				if (endDistance < 0.0)
				{
					end -= endDistance / denominator * direction;
				}
			}
		}
		if (start.Distance(end) > 0.001000000047497451)
		{
			return new Segment2
			{
				Start = start.ToVector32(),
				End = end.ToVector32(),
				Id = this.Id
			};
		}
		return null;
	}

	public static List<Segment2> ClipAll(List<Segment2> segments, List<Plane> barriers)
	{
		return segments
			.Select(segment => segment.ClipAgainst(barriers))
			.Where(clipped => clipped.HasValue)
			.Select(clipped => clipped.Value)
			.ToList();
	}

	public static List<Segment2> SplitAll(List<Segment2> segments, List<Plane> barriers)
	{
		// Negating both normal and offset swaps which side counts as negative.
		List<Plane> mirrored = barriers.Select(plane => new Plane(-plane.GetNormal(), -plane.Offset)).ToList();
		List<Segment2?> clipped = segments.Select(segment => segment.ClipAgainst(mirrored)).ToList();
		List<Segment2> result = new List<Segment2>();
		for (int i = 0; i < clipped.Count; i++)
		{
			if (!clipped[i].HasValue)
			{
				// When nothing survives the mirrored clip, the whole segment is kept.
				result.Add(segments[i]);
			}
			else
			{
				result.Add(new Segment2
				{
					Start = segments[i].Start,
					End = clipped[i].Value.Start,
					Id = segments[i].Id
				});
				result.Add(new Segment2
				{
					Start = clipped[i].Value.End,
					End = segments[i].End,
					Id = segments[i].Id
				});
			}
		}
		// Removes zero-length pieces left where a clip touches an original endpoint.
		return result.Where(segment => segment.Start.Distance(segment.End) > 1e-06).ToList();
	}
}
