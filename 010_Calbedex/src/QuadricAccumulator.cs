/*
 * Accumulates an error form made of a symmetric 3×3 matrix A, a vector b and a constant c, so that
 * a point p scores pᵀAp + 2b·p + c. Forms built from planes are summed by Accumulate, and
 * EvaluateError scores a point against the sum. SolveMinimizer returns the point −A⁻¹b that
 * minimizes the score, but only when A is far enough from singular. sampleCount counts
 * constructions and accumulations; Scale leaves it unchanged.
 */
using Autodesk.Navisworks.Api;

internal sealed class QuadricAccumulator
{
	private Matrix3 totalMat;
	private Vector33 translation;
	private double det;
	public int sampleCount;

	public QuadricAccumulator()
	{
		det = 0.0;
	}

	public QuadricAccumulator(QuadricAccumulator other)
	{
		totalMat = other.totalMat;
		translation = other.translation;
		det = other.det;
		sampleCount = other.sampleCount;
	}

	public QuadricAccumulator(Matrix3 transform, Vector33 translation, double det)
	{
		this.totalMat = transform;
		this.translation = translation;
		this.det = det;
		sampleCount = 1;
	}

	/// <summary>
	/// For n = (a, b, c), totalMat becomes nnᵀ, translation becomes d·n and det becomes d². The
	/// error at p is then (n·p + d)²; for example, plane (0, 0, 1, 0) sets only M22 = 1.
	/// </summary>
	public QuadricAccumulator(double a, double b, double c, double d)
	{
		totalMat.M00 = a * a;
		totalMat.M10 = a * b;
		totalMat.M20 = a * c;
		totalMat.M01 = b * a;
		totalMat.M11 = b * b;
		totalMat.M21 = b * c;
		totalMat.M02 = c * a;
		totalMat.M12 = c * b;
		totalMat.M22 = c * c;
		translation.X = a * d;
		translation.Y = b * d;
		translation.Z = c * d;
		det = d * d;
		sampleCount = 1;
	}

	public void Accumulate(QuadricAccumulator other)
	{
		totalMat.AddInPlace(ref other.totalMat);
		translation += other.translation;
		det += other.det;
		// Adds one per call whatever other.sampleCount is, so merging two three-sample
		// accumulators gives four.
		sampleCount++;
	}

	public void Reset()
	{
		totalMat.M00 = 0.0;
		totalMat.M01 = 0.0;
		totalMat.M02 = 0.0;
		totalMat.M10 = 0.0;
		totalMat.M11 = 0.0;
		totalMat.M12 = 0.0;
		totalMat.M20 = 0.0;
		totalMat.M21 = 0.0;
		totalMat.M22 = 0.0;
		translation = Vector33.Zero();
		det = 0.0;
		sampleCount = 0;
	}

	public void CopyFrom(QuadricAccumulator other)
	{
		totalMat = other.totalMat;
		translation = other.translation;
		det = other.det;
		sampleCount = other.sampleCount;
	}

	/// <summary>
	/// Scaling all three parts scales every error EvaluateError returns by the same factor.
	/// </summary>
	public void Scale(double factor)
	{
		totalMat.ScaleInPlace(factor);
		translation *= factor;
		det *= factor;
	}

	public void CopyFrom(Matrix3 matrix, Vector33 offset, double constant)
	{
		totalMat = matrix;
		translation = offset;
		det = constant;
		sampleCount = 1;
	}

	public bool IsZero()
	{
		// Comparisons are exact, so any non-zero component, however tiny, gives false; sampleCount
		// is not consulted.
		if (this.det != 0.0 || this.translation.X != 0.0 || this.translation.Y != 0.0 || translation.Z != 0.0)
		{
			return false;
		}
		return totalMat.M00 == 0.0 && totalMat.M01 == 0.0 && totalMat.M02 == 0.0
			&& totalMat.M10 == 0.0 && totalMat.M11 == 0.0 && totalMat.M12 == 0.0
			&& totalMat.M20 == 0.0 && totalMat.M21 == 0.0 && totalMat.M22 == 0.0;
	}

	public double EvaluateError(Vector33 point)
	{
		// Example: the form for plane (0, 0, 1, 0) at point (0, 0, 2) gives 4 + 0 + 0 = 4, the
		// square of the point's distance 2.
		double num = Vector33.Dot(QuadricAccumulator.TransformInTransform(point, ref totalMat), point) + 2.0 * Vector33.Dot(this.translation, point) + det;
		return System.Math.Abs(num);
	}

	public Vector33? SolveMinimizer()
	{
		// These are the first-row cofactors, read as if the matrix is symmetric: M12 stands in for
		// M21, M01 for M10 and M02 for M20. This local det shadows the field det.
		double det = totalMat.M11 * totalMat.M22 - totalMat.M12 * totalMat.M12;
		double m02 = totalMat.M02 * totalMat.M12 - totalMat.M01 * totalMat.M22;
		double m03 = totalMat.M01 * totalMat.M12 - totalMat.M02 * totalMat.M11;

		double determinant = totalMat.M00 * det + totalMat.M01 * m02 + totalMat.M02 * m03;
		if (determinant < 0.0)
		{
			determinant = -determinant;
		}

		// The negated test also returns null for a NaN determinant. One plane alone gives a
		// rank-one A with determinant 0, so a solution needs at least three independent planes.
		if (!(determinant > 0.01))
		{
			return null;
		}

		double m01, m11, m12, inv;
		inv = 1.0 / determinant;
		det *= inv;
		m02 *= inv;
		m03 *= inv;

		m01 = (totalMat.M01 * totalMat.M02 - totalMat.M00 * totalMat.M12) * inv;
		m11 = (totalMat.M00 * totalMat.M22 - totalMat.M02 * totalMat.M02) * inv;
		m12 = (totalMat.M00 * totalMat.M11 - totalMat.M01 * totalMat.M01) * inv;
		Matrix3 inverse = new Matrix3
		{
			M00 = det,
			M01 = m02,
			M02 = m03,
			M10 = m02,
			M11 = m11,
			M12 = m01,
			M20 = m03,
			M21 = m01,
			M22 = m12
		};
		return -QuadricAccumulator.TransformInTransform(this.translation, ref inverse);
	}

	// M * V
	private static Vector33 TransformInTransform(Vector33 v, ref Matrix3 m)
	{
		double val = v.X;
		Vector33 ret = new Vector33(
			val * m.M00 + v.Y * m.M01 + v.Z * m.M02,
			v.X * m.M10 + v.Y * m.M11 + v.Z * m.M12,
			v.X * m.M20 + v.Y * m.M21 + v.Z * m.M22
		);
		return ret;
	}

	public struct Matrix3
	{
		public double M00;
		public double M01;
		public double M02;

		public double M10;
		public double M11;
		public double M12;

		public double M20;
		public double M21;
		public double M22;

		/// <summary>
		/// xs is read row by row (M00, M01, M02, then M10 onward) and must hold at least nine
		/// elements, or an IndexOutOfRangeException is thrown.
		/// </summary>
		public Matrix3(double[] xs)
		{
			this.M00 = xs[0];
			this.M01 = xs[1];
			this.M02 = xs[2];
			this.M10 = xs[3];
			this.M11 = xs[4];
			this.M12 = xs[5];
			this.M20 = xs[6];
			this.M21 = xs[7];
			this.M22 = xs[8];
		}

		public static QuadricAccumulator.Matrix3 operator +(QuadricAccumulator.Matrix3 t1, QuadricAccumulator.Matrix3 t2)
		{
			double[] result = new double[9];
			result[0] = t1.M00 + t2.M00;
			result[1] = t1.M01 + t2.M01;
			result[2] = t1.M02 + t2.M02;
			result[3] = t1.M10 + t2.M10;
			result[4] = t1.M11 + t2.M11;
			result[5] = t1.M12 + t2.M12;
			result[6] = t1.M20 + t2.M20;
			result[7] = t1.M21 + t2.M21;
			result[8] = t1.M22 + t2.M22;
			return new QuadricAccumulator.Matrix3(result);
		}

		public static QuadricAccumulator.Matrix3 operator *(QuadricAccumulator.Matrix3 t, double scaleFactor)
		{
			double[] result = new double[9];
			result[0] = t.M00 * scaleFactor;
			result[1] = t.M01 * scaleFactor;
			result[2] = t.M02 * scaleFactor;
			result[3] = t.M10 * scaleFactor;
			result[4] = t.M11 * scaleFactor;
			result[5] = t.M12 * scaleFactor;
			result[6] = t.M20 * scaleFactor;
			result[7] = t.M21 * scaleFactor;
			result[8] = t.M22 * scaleFactor;
			return new QuadricAccumulator.Matrix3(result);
		}

		public void AddInPlace(ref QuadricAccumulator.Matrix3 other)
		{
			this.M00 += other.M00;
			this.M10 += other.M10;
			this.M20 += other.M20;
			this.M01 += other.M01;
			this.M11 += other.M11;
			this.M21 += other.M21;
			this.M02 += other.M02;
			this.M12 += other.M12;
			this.M22 += other.M22;
		}

		public void ScaleInPlace(double scaleFactor)
		{
			this.M00 *= scaleFactor;
			this.M10 *= scaleFactor;
			this.M20 *= scaleFactor;
			this.M01 *= scaleFactor;
			this.M11 *= scaleFactor;
			this.M21 *= scaleFactor;
			this.M02 *= scaleFactor;
			this.M12 *= scaleFactor;
			this.M22 *= scaleFactor;
		}
	}
}
