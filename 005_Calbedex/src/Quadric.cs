/*
 * Accumulates a quadratic error term made of a 3x3 matrix, a vector and a constant, plus a Count
 * of how many terms went into it. The four-number constructor builds one term from coefficients a,
 * b, c and d, and Add sums terms in place. Residual evaluates the result at a point through
 * Transform. FindMinimizer returns the negated inverse matrix applied to the vector, or null when
 * the matrix is near singular.
 */
using System;

internal sealed class Quadric
{
    /// <summary>
    /// Nine doubles in row-major order. The array constructor reads indices 0 to 8 as M11 to M33
    /// and throws for a shorter array.
    /// </summary>
    public struct Matrix3 {
        public double M11;
        public double M12;
        public double M13;
        public double M21;
        public double M22;
        public double M23;
        public double M31;
        public double M32;
        public double M33;
        public Matrix3(double[] values)
		{
			this.M11 = values[0];
			this.M12 = values[1];
			this.M13 = values[2];
			this.M21 = values[3];
			this.M22 = values[4];
			this.M23 = values[5];
			this.M31 = values[6];
			this.M32 = values[7];
			this.M33 = values[8];
		}
		/// <summary>
		/// The operators return new matrices, while Accumulate and ScaleBy change this instance in
		/// place.
		/// </summary>
		public static Quadric.Matrix3 operator+(Quadric.Matrix3 left, Quadric.Matrix3 right)
		{
			double[] sums = new double[9];
			sums[0] = left.M11 + right.M11;
			sums[1] = left.M12 + right.M12;
			sums[2] = left.M13 + right.M13;
			sums[3] = left.M21 + right.M21;
			sums[4] = left.M22 + right.M22;
			sums[5] = left.M23 + right.M23;
			sums[6] = left.M31 + right.M31;
			sums[7] = left.M32 + right.M32;
			sums[8] = left.M33 + right.M33;
			return new Quadric.Matrix3(sums);
		}
		public static Quadric.Matrix3 operator*(Quadric.Matrix3 matrix, double factor)
		{
			double[] products = new double[9];
			products[0] = matrix.M11 * factor;
			products[1] = matrix.M12 * factor;
			products[2] = matrix.M13 * factor;
			products[3] = matrix.M21 * factor;
			products[4] = matrix.M22 * factor;
			products[5] = matrix.M23 * factor;
			products[6] = matrix.M31 * factor;
			products[7] = matrix.M32 * factor;
			products[8] = matrix.M33 * factor;
			return new Quadric.Matrix3(products);
		}
		public void Accumulate(ref Quadric.Matrix3 other)
		{
			this.M11 += other.M11;
			this.M12 += other.M12;
			this.M13 += other.M13;
			this.M21 += other.M21;
			this.M22 += other.M22;
			this.M23 += other.M23;
			this.M31 += other.M31;
			this.M32 += other.M32;
			this.M33 += other.M33;
		}
		public void ScaleBy(double factor)
		{
			this.M11 *= factor;
			this.M12 *= factor;
			this.M13 *= factor;
			this.M21 *= factor;
			this.M22 *= factor;
			this.M23 *= factor;
			this.M31 *= factor;
			this.M32 *= factor;
			this.M33 *= factor;
		}
	}
	private Quadric.Matrix3 matrix;
    private Vector32 vector;
    private double constant;
    /// <summary>
    /// Count rises by one on each Add, whatever the added term's own Count is, and Scale leaves it
    /// unchanged.
    /// </summary>
    public int Count;
    /// <summary>
    /// Starts with all parts zero and Count 0.
    /// </summary>
    public Quadric()
	{
		this.constant = 0.0;
	}
	public Quadric(Quadric other)
	{
		this.matrix = other.matrix;
		this.vector = other.vector;
		this.constant = other.constant;
		this.Count = other.Count;
	}
	public Quadric(Quadric.Matrix3 matrix, Vector32 vector, double constant)
	{
		this.matrix = matrix;
		this.vector = vector;
		this.constant = constant;
		this.Count = 1;
	}
	public Quadric(double a, double b, double c, double d)
	{
		// The matrix is the outer product of (a, b, c) with itself, the vector is (a, b, c) times
		// d, and the constant is d squared. For a=1, b=0, c=0, d=-2, M11 is 1, the vector is (-2,
		// 0, 0) and the constant is 4.
		this.matrix.M11 = a * a;
		this.matrix.M21 = a * b;
		this.matrix.M31 = a * c;
		this.matrix.M12 = b * a;
		this.matrix.M22 = b * b;
		this.matrix.M32 = b * c;
		this.matrix.M13 = c * a;
		this.matrix.M23 = c * b;
		this.matrix.M33 = c * c;
		this.vector.X = a * d;
		this.vector.Y = b * d;
		this.vector.Z = c * d;
		this.constant = d * d;
		this.Count = 1;
	}
	public void Add(Quadric other)
	{
		// this.matrix is a field, so Accumulate changes the stored matrix rather than a copy.
		this.matrix.Accumulate(ref other.matrix);
		this.vector += other.vector;
		this.constant += other.constant;
		this.Count++;
	}
	public void Reset()
	{
		this.matrix.M11 = 0.0;
		this.matrix.M12 = 0.0;
		this.matrix.M13 = 0.0;
		this.matrix.M21 = 0.0;
		this.matrix.M22 = 0.0;
		this.matrix.M23 = 0.0;
		this.matrix.M31 = 0.0;
		this.matrix.M32 = 0.0;
		this.matrix.M33 = 0.0;
		this.vector = Vector32.ige();
		this.constant = 0.0;
		this.Count = 0;
	}
	public void Assign(Quadric other)
	{
		this.matrix = other.matrix;
		this.vector = other.vector;
		this.constant = other.constant;
		this.Count = other.Count;
	}
	public void Scale(double factor)
	{
		this.matrix.ScaleBy(factor);
		this.vector *= factor;
		this.constant *= factor;
	}
	public void SetParts(Quadric.Matrix3 matrix, Vector32 vector, double constant)
	{
		this.matrix = matrix;
		this.vector = vector;
		this.constant = constant;
		// Like the three-part constructor, this resets Count to 1.
		this.Count = 1;
	}
	public bool IsZero()
	{
		// Compares all thirteen values exactly against zero; Count is not checked.
		return this.constant == 0.0 && this.vector.X == 0.0 && this.vector.Y == 0.0 && this.vector.Z == 0.0 && this.matrix.M11 == 0.0 && this.matrix.M12 == 0.0 && this.matrix.M13 == 0.0 && this.matrix.M21 == 0.0 && this.matrix.M22 == 0.0 && this.matrix.M23 == 0.0 && this.matrix.M31 == 0.0 && this.matrix.M32 == 0.0 && this.matrix.M33 == 0.0;
	}
	public double Residual(Vector32 point)
	{
		Vector32 input = point;
		// Sums iib of Transform(point) with the point, twice iib of the vector with the point, and
		// the constant, then returns the magnitude of that sum.
		double value = Vector32.iib(this.Transform(input, ref this.matrix), point) + 2.0 * Vector32.iib(this.vector, point) + this.constant;
		return Math.Abs(value);
	}
	public Vector32? FindMinimizer()
	{
		// num, num2 and num3 are the first-row cofactors. They read only M11, M12, M13, M22, M23
		// and M33, so the matrix is treated as symmetric, and num4 is the determinant expanded
		// along that row.
		double num = this.matrix.M22 * this.matrix.M33 - this.matrix.M23 * this.matrix.M23;
		double num2 = this.matrix.M13 * this.matrix.M23 - this.matrix.M12 * this.matrix.M33;
		double num3 = this.matrix.M12 * this.matrix.M23 - this.matrix.M13 * this.matrix.M22;
		double num4 = this.matrix.M11 * num + this.matrix.M12 * num2 + this.matrix.M13 * num3;
		if (num4 < 0.0) {
			num4 = -num4;
		}
		// A determinant whose magnitude is not above 0.01, NaN included, gives null instead of an
		// inverse.
		if (!(num4 > 0.01)) {
			return default(Vector32?);
		}
		double num5 = 1.0 / num4;
		num *= num5;
		num2 *= num5;
		num3 *= num5;
		// num6, num7 and num8 are the remaining cofactors, already divided by the determinant.
		// With the identity matrix and vector (2, 0, 0), the determinant is 1, the inverse is the
		// identity, and the result is (-2, 0, 0).
		double num6 = (this.matrix.M12 * this.matrix.M13 - this.matrix.M11 * this.matrix.M23) * num5;
		double num7 = (this.matrix.M11 * this.matrix.M33 - this.matrix.M13 * this.matrix.M13) * num5;
		double num8 = (this.matrix.M11 * this.matrix.M22 - this.matrix.M12 * this.matrix.M12) * num5;
		Quadric.Matrix3 inverse = default(Quadric.Matrix3);
		inverse.M11 = num;
		inverse.M12 = num2;
		inverse.M13 = num3;
		inverse.M21 = num2;
		inverse.M22 = num7;
		inverse.M23 = num6;
		inverse.M31 = num3;
		inverse.M32 = num6;
		inverse.M33 = num8;
		Vector32 value = -this.Transform(this.vector, ref inverse);
		return new Vector32?(value);
	}
	private Vector32 Transform(Vector32 point, ref Quadric.Matrix3 m)
	{
		// Multiplies m by the point as a column vector: each component combines one row of m with
		// X, Y and Z.
		double x = point.X;
		double num = x * m.M11 + point.Y * m.M12 + point.Z * m.M13;
		Vector32 result = new Vector32(num, point.X * m.M21 + point.Y * m.M22 + point.Z * m.M23, point.X * m.M31 + point.Y * m.M32 + point.Z * m.M33);
		return result;
	}
}
