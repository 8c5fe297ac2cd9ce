/*
 * Holds a sphere by center and radius and tests it against a line segment or an axis-aligned box.
 */
using System;

internal struct SphereQuery
{
	public Vector32 Center;

	public float Radius;

	/// <summary>
	/// Projects the center onto the segment direction; the entry and exit distances projection ±
	/// halfChord must overlap 0 to the segment length, so radius 2 at perpendicular distance 1
	/// gives halfChord √3.
	/// </summary>
	public bool IntersectsSegment(Vector32 start, Vector32 end)
	{
		Vector32 toCenter = Center - start;
		float projection = (float)toCenter.Dot(Vector32.Normalize(end - start));
		float distanceSquared = (float)toCenter.Dot(toCenter) - projection * projection;
		float discriminant = Radius * Radius - distanceSquared;
		if (discriminant < 0f)
		{
			return false;
		}
		float halfChord = (float)Math.Sqrt(discriminant);
		float near = projection - halfChord;
		float far = projection + halfChord;
		return near < start.Distance(end) && far > 0f;
	}

	/// <summary>
	/// Subtracts the squared gap on every axis where the center lies outside the box; a sphere just
	/// touching the box returns false.
	/// </summary>
	public bool IntersectsBox(BoundingBox2 box)
	{
		Vector33 min = box.Min;
		Vector33 max = box.Max;
		float radius = Radius;
		Vector33 center = Center.ToVector33();
		Func<double, double> square = (double value) => value * value;
		double remaining = radius * radius;
		if (center.X < min.X)
		{
			remaining -= square(center.X - min.X);
		}
		else if (center.X > max.X)
		{
			remaining -= square(center.X - max.X);
		}
		if (center.Y < min.Y)
		{
			remaining -= square(center.Y - min.Y);
		}
		else if (center.Y > max.Y)
		{
			remaining -= square(center.Y - max.Y);
		}
		if (center.Z < min.Z)
		{
			remaining -= square(center.Z - min.Z);
		}
		else if (center.Z > max.Z)
		{
			remaining -= square(center.Z - max.Z);
		}
		return remaining > 0.0;
	}
}
