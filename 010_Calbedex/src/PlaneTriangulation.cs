/*
 * Computes the eight corners of a box described by six clipping planes. TryBuildCorners pairs each
 * plane with a parallel partner, expects exactly three pairs, and forms every choice of one plane
 * per pair; each triple must have mutually perpendicular normals and is intersected through the
 * triple-product formula. SearchContext and PlaneMatch carry the plane list, current index and
 * partner into the LINQ predicates used while pairing. Failed preconditions log and return false,
 * while a triple with no single common point throws.
 */
using Calbedex.Plugins.Core.Comments.Models;
using System;
using System.Collections.Generic;
using System.Linq;

internal static class PlaneTriangulation
{
	#region Static Methods
	/// <summary>
	/// Accepts exactly three planes and throws for any other count or when they share no single
	/// point.
	/// </summary>
	private static Vector33 IntersectPlanes(List<Plane> planes)
	{
		if (planes.Count != 3)
		{
			string format = StringResolver.ResolveString(194134013);
			throw new Exception(string.Format(format, planes.Count));
		}
		Vector33 point;
		if (TryIntersect(planes[0], planes[1], planes[2], out point))
		{
			return point;
		}
		throw new Exception(StringResolver.ResolveString(194133948));
	}
	private static bool TryIntersect(Plane first, Plane second, Plane third, out Vector33 point)
	{
		// The triple product of the normals is near zero when they do not span space, so a value
		// under about 1e-4 means no unique intersection and a zero vector is returned with false.
		double denominator = Vector33.Dot(Vector33.Cross(first.GetNormal(), second.GetNormal()), third.GetNormal());
		if (Math.Abs(denominator) < 9.999999747378752E-05)
		{
			point = Vector33.Zero();
			return false;
		}
		// Each offset multiplies the cross product of the other two normals; the negated sum is
		// then scaled by 1/denominator, the classic three-plane intersection.
		point = UnitConversion.ScalePoint(-(first.Offset * Vector33.Cross(second.GetNormal(), third.GetNormal())) - second.Offset * Vector33.Cross(third.GetNormal(), first.GetNormal()) - third.Offset * Vector33.Cross(first.GetNormal(), second.GetNormal()), 1.0 / denominator);
		return true;
	}
	public static bool TryBuildCorners(List<BoxCommentLocationModelClippingPlane> planes, out List<Vector33> corners)
	{
		SearchContext context = new SearchContext();
		context.Planes = planes;
		corners = new List<Vector33>();
		// Any count other than six fails at once, leaving corners empty.
		if (context.Planes.Count != 6)
		{
			return false;
		}

		List<ValueTuple<int, int>> pairs = new List<ValueTuple<int, int>>();
		context.Index = 0;
		while (context.Index < context.Planes.Count)
		{
			PlaneMatch match = new PlaneMatch();
			match.Context = context;
			match.Source = match.Context.Planes[match.Context.Index];
			// LastOrDefault keeps the last plane, other than the source itself, that is parallel
			// to it within 0.001.
			match.Opposite = match.Context.Planes.Where(match.IsOtherPlane).Where(match.HasSameDirection).LastOrDefault();
			if (match.Opposite == null)
			{
				Logger.LogDebug(string.Format(StringResolver.ResolveString(194133885), match.Source.Location, match.Source.Direction), null);
				return false;
			}

			// A pair is skipped when an existing first index equals the current plane or its
			// partner; with pairs 0–3, 1–4 and 2–5, indices 3, 4 and 5 each hit an existing first
			// index, leaving three pairs.
			if (!pairs.Any(match.MatchesPair))
			{
				pairs.Add(new ValueTuple<int, int>(match.Context.Index, match.Context.Planes.IndexOf(match.Opposite)));
			}

			context.Index++;
		}
		if (pairs.Count != 3)
		{
			Logger.LogFatal(string.Format(StringResolver.ResolveString(194133804), pairs.Count), null);
			return false;
		}

		// Eight triples pick Item1 or Item2 from the first, middle and last pair, the first pair
		// varying slowest, like counting 000 to 111 in binary.
		List<List<int>>.Enumerator enumerator = new List<List<int>>
		{
			new List<int>
			{
				pairs.First<ValueTuple<int, int>>().Item1,
				pairs[pairs.Count - 2].Item1,
				pairs.Last<ValueTuple<int, int>>().Item1
			},
			new List<int>
			{
				pairs.First<ValueTuple<int, int>>().Item1,
				pairs[pairs.Count - 2].Item1,
				pairs.Last<ValueTuple<int, int>>().Item2
			},
			new List<int>
			{
				pairs.First<ValueTuple<int, int>>().Item1,
				pairs[pairs.Count - 2].Item2,
				pairs.Last<ValueTuple<int, int>>().Item1
			},
			new List<int>
			{
				pairs.First<ValueTuple<int, int>>().Item1,
				pairs[pairs.Count - 2].Item2,
				pairs.Last<ValueTuple<int, int>>().Item2
			},
			new List<int>
			{
				pairs.First<ValueTuple<int, int>>().Item2,
				pairs[pairs.Count - 2].Item1,
				pairs.Last<ValueTuple<int, int>>().Item1
			},
			new List<int>
			{
				pairs.First<ValueTuple<int, int>>().Item2,
				pairs[pairs.Count - 2].Item1,
				pairs.Last<ValueTuple<int, int>>().Item2
			},
			new List<int>
			{
				pairs.First<ValueTuple<int, int>>().Item2,
				pairs[pairs.Count - 2].Item2,
				pairs.Last<ValueTuple<int, int>>().Item1
			},
			new List<int>
			{
				pairs.First<ValueTuple<int, int>>().Item2,
				pairs[pairs.Count - 2].Item2,
				pairs.Last<ValueTuple<int, int>>().Item2
			}
		}.GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				List<int> combination = enumerator.Current;
				List<Plane> selected = new List<Plane>();
				foreach (int index in combination)
				{
					Plane plane = SphereGeometry.CreateSegment(context.Planes[index].Direction, context.Planes[index].Location);
					selected.Add(plane);
				}
				// Every selected normal must be at a right angle, within 0.001, to both others;
				// otherwise the method fails, and corners may already hold earlier results.
				for (int i = 0; i < selected.Count; i++)
				{
					List<Plane> others = new List<Plane>(selected);
					others.Remove(selected[i]);

					foreach (var other in others)
					{
						if (!SphereGeometry.IsRightAngle(selected[i].GetNormal(), other.GetNormal(), 0.001))
						{
							Logger.LogFatal(StringResolver.ResolveString(194133746), null);
							return false;
						}
					}
				}
				corners.Add(PlaneTriangulation.IntersectPlanes(selected));
			}
		}
		finally
		{
			enumerator.Dispose();
		}
		return true;
	}

	private sealed class SearchContext
	{
		public List<BoxCommentLocationModelClippingPlane> Planes;
		public int Index;
	}
	private sealed class PlaneMatch
	{
		public BoxCommentLocationModelClippingPlane Source;
		public BoxCommentLocationModelClippingPlane Opposite;
		public SearchContext Context;
		internal bool IsOtherPlane(BoxCommentLocationModelClippingPlane plane)
		{
			return !ReferenceEquals(plane, Source);
		}
		internal bool HasSameDirection(BoxCommentLocationModelClippingPlane plane)
		{
			return SphereGeometry.IsParallel(plane.Direction, Source.Direction, 0.001);
		}
		internal bool MatchesPair(ValueTuple<int, int> pair)
		{
			if (pair.Item1 == Context.Index)
			{
				return true;
			}
			return pair.Item1 == Context.Planes.IndexOf(Opposite);
		}
	}
	#endregion
}
