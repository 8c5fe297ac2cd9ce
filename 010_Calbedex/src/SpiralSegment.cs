/*
 * Places a clothoid in a 2D frame by scaling the Fresnel cosine and sine integrals by Scale times
 * the square root of pi along AxisX and AxisY from Origin. The integrals are computed on |t| by
 * one of three branches chosen by size. The result is negated for negative t, since both integrals
 * are odd.
 */
using System;

/// <summary>
/// A clothoid spiral placed in a 2D coordinate system.
/// </summary>
internal sealed class SpiralSegment
{
  public Point2D Origin;
  public Point2D AxisX;
  public Point2D AxisY;
  public double Scale;

  public SpiralSegment(Point2D origin, Point2D axisX, Point2D axisY, double scale)
  {
    this.Origin = origin;
    this.AxisX = axisX;
    this.AxisY = axisY;
    this.Scale = scale;
  }

  public SpiralSegment(Point2D origin, double scale)
  {
    this.Origin = origin;
    this.AxisX = new Point2D(1d, 0d);
    this.AxisY = new Point2D(0d, 1d);
    this.Scale = scale;
  }

  public static readonly double SqrtPi = Math.Sqrt(Math.PI);

  /// <summary>
  /// Evaluates the point of the spiral at the given parameter.
  /// </summary>
  /// <param name="t">The curve parameter.</param>
  /// <returns>The point on the spiral.</returns>
  public Point2D Evaluate(double t)
  {
    var integral = ComputeComplexIntegral(t);
    // Example: t = 0 takes the tiny-argument branch and yields (0, 0), so the point is Origin.
    return this.Origin + this.AxisX * this.Scale * SqrtPi * integral.X + this.AxisY * this.Scale * SqrtPi * integral.Y;
  }

  /// <summary>
  /// Computes the Fresnel cosine and sine integrals.
  /// </summary>
  /// <param name="t">The argument.</param>
  /// <returns>The cosine integral as X and the sine integral as Y.</returns>
  public static Point2D ComputeComplexIntegral(double t)
  {
    var maxIterations = 100;
    var epsilon = 1e-10;
    var largest = double.MaxValue * epsilon;
    var x = Math.Abs(t);
    var n = 3;
    var sign = 1d;
    var odd = true;
    Point2D result;
    // Below 1e-5 the cosine integral equals x to double precision, and the sine integral, about pi
    // x^3/6, is negligible.
    if (x < Math.Sqrt(epsilon))
    {
      result = new Point2D(x, 0d);
      if (!(t < 0d))
      {
        return new Point2D(result.X, result.Y);
      }

      return new Point2D(-result.X, -result.Y);
    }

    // Power series up to 1.5: each step multiplies term by (pi/2) t^2 / k and divides it by n = 3,
    // 5, 7 and so on. Odd steps update the sine sum and even steps the cosine sum, and the sign
    // flips after each sine step. The first step adds pi x^3/6 to the sine sum.
    if (x <= 1.5)
    {
      var sum = 0d;
      var sineSum = 0d;
      var cosineSum = x;
      var term = x;
      var factor = Math.PI / 2 * t * t;
      for (var k = 1; k <= maxIterations; k++)
      {
        term *= factor / k;
        sum += sign * term / n;
        var tolerance = Math.Abs(sum) * epsilon;
        if (odd)
        {
          sign = -sign;
          sineSum = sum;
          sum = cosineSum;
        }
        else
        {
          cosineSum = sum;
          sum = sineSum;
        }

        if (term < tolerance)
        {
          break;
        }

        odd = !odd;
        n += 2;
      }

      if (!(t < 0d))
      {
        return new Point2D(cosineSum, sineSum);
      }

      return new Point2D(-cosineSum, -sineSum);
    }

    // Above 1.5 a continued fraction is evaluated, using Point2D values as complex numbers. It
    // stops when delta equals 1 within double.Epsilon, or after 99 steps.
    var piX2 = Math.PI * x * x;
    var b = new Point2D(1d, -piX2);
    var c = new Point2D(largest, 0d);
    var h = new Point2D(1d / (1d + piX2 * piX2), piX2 / (1d + piX2 * piX2));
    var d = h;
    n = -1;
    for (var k = 2; k <= maxIterations; k++)
    {
      n += 2;
      double a = -n * (n + 1);
      b += new Point2D(4d, 0d);
      var denominator = d * a + b;
      // (X, -Y) divided by Dot(v, v) is the complex reciprocal 1/v.
      d = new Point2D(denominator.X / Point2D.Dot(denominator, denominator), -denominator.Y / Point2D.Dot(denominator, denominator));
      c = b + new Point2D(c.X / Point2D.Dot(c, c), -c.Y / Point2D.Dot(c, c)) * a;
      var delta = new Point2D(c.X * d.X - c.Y * d.Y, c.X * d.Y + c.Y * d.X);
      h = new Point2D(h.X * delta.X - h.Y * delta.Y, h.X * delta.Y + h.Y * delta.X);
      if (Math.Abs(delta.X - 1d) + Math.Abs(delta.Y) <= double.Epsilon)
      {
        break;
      }
    }

    h = new Point2D(h.X * x + h.Y * x, -h.X * x + h.Y * x);
    result = new Point2D(Math.Cos(0.5 * piX2), Math.Sin(0.5 * piX2));
    result = new Point2D(h.X * result.X - h.Y * result.Y, h.X * result.Y + h.Y * result.X) * -1d + new Point2D(1d, 0d);
    result = new Point2D(result.X * 0.5 - result.Y * 0.5, result.X * 0.5 + result.Y * 0.5);
    if (!(t < 0d))
    {
      return new Point2D(result.X, result.Y);
    }

    return new Point2D(-result.X, -result.Y);
  }
}
