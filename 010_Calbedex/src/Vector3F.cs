/*
 * Mutable three-float vector. Its by-ref static helpers avoid copying the struct: subtraction into
 * an out value, in-place negation and normalization, dot product, and the index of the component
 * with the largest magnitude.
 */
using System;

internal struct Vector3F
{
	/// <summary>
	/// Never assigned, so every component is 0.
	/// </summary>
	public static readonly Vector3F Zero;

	public float X;
	public float Y;
	public float Z;

	public Vector3F(float x, float y, float z)
	{
		X = x;
		Y = y;
		Z = z;
	}

	/// <summary>
	/// Indices 0, 1 and 2 map to X, Y and Z; any other index throws.
	/// </summary>
	public float this[int index]
	{
		get
		{
			if (index == 0)
				return X;
			if (index == 1)
				return Y;
			if (index == 2)
				return Z;
			throw new IndexOutOfRangeException();
		}
		set
		{
			if (index == 0)
			{
				X = value;
				return;
			}
			if (index == 1)
			{
				Y = value;
				return;
			}
			if (index == 2)
			{
				Z = value;
				return;
			}
			throw new IndexOutOfRangeException();
		}
	}

	public static void Subtract(ref Vector3F left, ref Vector3F right, out Vector3F result)
	{
		result.X = left.X - right.X;
		result.Y = left.Y - right.Y;
		result.Z = left.Z - right.Z;
	}

	public static void Negate(ref Vector3F vector)
	{
		vector.X = -vector.X;
		vector.Y = -vector.Y;
		vector.Z = -vector.Z;
	}

	public static void Dot(ref Vector3F left, ref Vector3F right, out float result)
	{
		result = left.X * right.X + left.Y * right.Y + left.Z * right.Z;
	}

	public static void Normalize(ref Vector3F vector)
	{
		float factor = vector.X * vector.X + vector.Y * vector.Y + vector.Z * vector.Z;
		// Divides each component by the length: (3, 0, 4) has length 5 and becomes (0.6, 0, 0.8).
		// A zero vector yields NaN components.
		factor = 1f / (float)Math.Sqrt(factor);
		vector.X *= factor;
		vector.Y *= factor;
		vector.Z *= factor;
	}

	public static int GetLargestAxis(ref Vector3F vector)
	{
		int axis = 0;
		if (Math.Abs(vector.Y) > Math.Abs(vector.X))
			axis = 1;
		// Strict comparisons keep the lower axis on ties. For (1, -3, 2), Y wins because 3 beats
		// 1, and Z does not because 2 does not beat 3.
		if (Math.Abs(vector.Z) > Math.Abs(axis == 0 ? vector.X : vector.Y))
			axis = 2;
		return axis;
	}

	public override string ToString()
	{
		return string.Format(StringResolver.ResolveString(194230071), X, Y, Z);
	}
}
