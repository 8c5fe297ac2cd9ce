/*
 * Converts points between the coordinates of a caller-supplied transform and 3D scene positions.
 * ComputeLayout works toward the scene and ToPlanPoints and ToScreenPoint work back. Toward the
 * scene, each transformed point gets a grid correction, a shift and scale from feature.Details, a
 * turn by Details.MaxY, an optional X/Y swap and a LengthMeters scale. The way back undoes these
 * steps in reverse order. The grid correction comes from a ViewSection's Primary or Secondary
 * rectangle table and is interpolated inside a cell that FindCell locates.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal sealed class PlanGeometry
{
    /// <summary>
    /// Fills one of the transform's two string slots, with feature.LengthText in the other.
    /// ComputeLayout puts it first and the reverse conversions put it second, and that order
    /// selects the direction.
    /// </summary>
    public static readonly string SolverOption = StringResolver.ResolveString(194200180);

    /// <summary>
    /// Null or empty points give an empty list. Each resulting Vector33 takes its height from the
    /// matching heights entry, or 0 when the entry is missing or null.
    /// </summary>
    public static List<Vector33> ComputeLayout(MeasuredFeature feature, List<Point2D> points, Func<double[], string, string, double[]> transform, List<double?> heights)
    {
        if (points == null || points.Any() == false)
        {
            return new List<Vector33>();
        }
        // Each point is flattened as Y then X, so (1,2) and (3,4) become [2,1,4,3].
        double[] input = points.SelectMany((Point2D p) => new double[]
        {
            p.Y,
            p.X
        }).ToArray<double>();
        double[] output = transform(input, SolverOption, feature.LengthText);
        // This is the number of output values per point. For example, 6 values for 3 points give
        // 2, and each group yields one point from its first two values, with a missing value read
        // as 0. The output must hold at least one value per point, or the grouping divides by
        // zero.
        int divisor = output.Length / points.Count;
        List<Point2D> transformed = output
            .Select((double value, int index) => new Pair2<double, int>(value, index))
            .GroupBy((Pair2<double, int> pair) => pair.GetSecond() / divisor)
            .Select(delegate (IGrouping<int, Pair2<double, int>> group)
            {
                double x = group.ElementAtOrDefault(0)?.GetFirst() ?? 0.0;
                double y = group.ElementAtOrDefault(1)?.GetFirst() ?? 0.0;
                return new Point2D(x, y);
            }).ToList<Point2D>();
        List<Vector33> result = new List<Vector33>();
        for (int i = 0; i < transformed.Count; i++)
        {
            Point2D point = transformed[i];
            // The correction is looked up in the Secondary table at the original point, rebuilt in
            // the same Y,X order that was sent to the transform.
            Point2D offset = GetGridOffset(feature.Style, new Point2D(points[i].Y, points[i].X), true);
            // With Details null, the shift is (0,0) and the scale is 1, leaving the point
            // unchanged.
            Point2D shifted = (point + offset + new Point2D(feature.Details?.MinX ?? 0.0, feature.Details?.MinY ?? 0.0)) * (feature.Details?.MaxX ?? 1.0);
            Point2D rotated = RotateInverse(feature, shifted);
            Point2D scaled = ApplyAxisSwap(feature, rotated) * feature.LengthMeters;
            double height = ((heights != null && i < heights.Count) ? heights[i] : null) ?? 0.0;
            result.Add(new Vector33(scaled.X, height, -scaled.Y));
        }
        return result;
    }

    /// <summary>
    /// Each scene point is scaled down, swapped, turned back, unshifted and grid-corrected, and
    /// then all of them go through the transform in the reverse direction. The scene height (Y) is
    /// dropped.
    /// </summary>
    public static List<Point2D> ToPlanPoints(MeasuredFeature feature, List<Vector33> points, Func<double[], string, string, double[]> transform)
    {
        if (points == null || points.Any() == false)
        {
            return new List<Point2D>();
        }
        List<Point2D> local = new List<Point2D>();
        for (int i = 0; i < points.Count; i++)
        {
            // Reading (X, -Z) undoes the Z negation applied by ComputeLayout, and 1/LengthMeters
            // undoes its final scale.
            Point2D scaled = new Point2D(points[i].X, -points[i].Z) * (1.0 / feature.LengthMeters);
            Point2D swapped = ApplyAxisSwap(feature, scaled);
            // Rotate cancels RotateInverse. The swap comes before it here because it came after
            // the turn going forward.
            Point2D unrotated = Rotate(feature, swapped) * (1.0 / (feature.Details?.MaxX ?? 1.0)) - new Point2D(feature.Details?.MinX ?? 0.0, feature.Details?.MinY ?? 0.0);
            // This direction looks up the Primary table, at the already shifted point.
            Point2D offset = GetGridOffset(feature.Style, unrotated, false);
            Point2D corrected = unrotated - offset;
            local.Add(corrected);
        }
        double[] input = local.SelectMany((Point2D p) => new double[]
        {
            p.X,
            p.Y
        }).ToArray<double>();
        double[] output = transform(input, feature.LengthText, SolverOption);
        // Puts each solver-side pair back into X,Y order, since ComputeLayout sent the solver-side
        // points as Y,X pairs.
        SwapPairs(output);
        int divisor = output.Length / local.Count;
        return output
            .Select((double value, int index) => new Pair2<double, int>(value, index))
            .GroupBy((Pair2<double, int> pair) => pair.GetSecond() / divisor)
            .Select(delegate (IGrouping<int, Pair2<double, int>> group)
            {
                double x = group.ElementAtOrDefault(0)?.GetFirst() ?? 0.0;
                double y = group.ElementAtOrDefault(1)?.GetFirst() ?? 0.0;
                return new Point2D(x, y);
            }).ToList<Point2D>();
    }

    /// <summary>
    /// Swaps neighbouring values in place, so [a,b,c,d,e] becomes [b,a,d,c,e]. An odd trailing
    /// value is left untouched.
    /// </summary>
    private static void SwapPairs(double[] values)
    {
        for (int i = 0; i < values.Length - 1; i += 2)
        {
            double second = values[i + 1];
            values[i + 1] = values[i];
            values[i] = second;
        }
    }

    /// <summary>
    /// Runs the same plan-side steps as ToPlanPoints on one point, without the LengthMeters scale
    /// or the Z flip. The transform must return at least two values, read back as Y then X.
    /// </summary>
    public static Point2D ToScreenPoint(MeasuredFeature feature, Point2D point, Func<double[], string, string, double[]> transform)
    {
        Point2D swapped = PlanGeometry.ApplyAxisSwap(feature, point);
        Point2D unrotated = PlanGeometry.Rotate(feature, swapped) * (1.0 / (feature.Details?.MaxX ?? 1.0)) - new Point2D(feature.Details?.MinX ?? 0.0, feature.Details?.MinY ?? 0.0);
        Point2D offset = PlanGeometry.GetGridOffset(feature.Style, unrotated, false);
        Point2D corrected = unrotated - offset;
        double[] output = transform(new double[]
        {
            corrected.X,
            corrected.Y
        }, feature.LengthText, PlanGeometry.SolverOption);
        return new Point2D(output[1], output[0]);
    }

    /// <summary>
    /// Turns the point by -MaxY radians. With an angle of pi/2, (1,0) becomes (0,-1), and Rotate
    /// turns (0,-1) back to (1,0).
    /// </summary>
    private static Point2D RotateInverse(MeasuredFeature feature, Point2D point)
    {
        double angle = feature.Details?.MaxY ?? 0.0;
        double x = point.X * Math.Cos(angle) + point.Y * Math.Sin(angle);
        double y = point.Y * Math.Cos(angle) - point.X * Math.Sin(angle);
        return new Point2D(x, y);
    }

    private static Point2D Rotate(MeasuredFeature feature, Point2D point)
    {
        double angle = feature.Details?.MaxY ?? 0.0;
        double x = point.X * Math.Cos(angle) - point.Y * Math.Sin(angle);
        double y = point.X * Math.Sin(angle) + point.Y * Math.Cos(angle);
        return new Point2D(x, y);
    }

    /// <summary>
    /// Swaps only when Details.IsValid is true, and a swap undoes itself, so the same call serves
    /// both directions.
    /// </summary>
    private static Point2D ApplyAxisSwap(MeasuredFeature feature, Point2D point)
    {
        bool? flag = feature.Details?.IsValid;
        bool flag2 = true;
        if (flag.GetValueOrDefault() == flag2 && flag != null)
        {
            return new Point2D(point.Y, point.X);
        }
        return point;
    }

    /// <summary>
    /// A null section gives no offset. The point must lie strictly inside the box spanned by corner
    /// (0,0) and the last corner; a point on or beyond its edges gets a zero offset.
    /// </summary>
    private static Point2D GetGridOffset(ViewSection section, Point2D point, bool useSecondary)
    {
        if (section == null)
        {
            return new Point2D(0.0, 0.0);
        }
        PlanGeometry.CellCorner first = PlanGeometry.GetCorner(section, 0, 0, useSecondary);
        PlanGeometry.CellCorner last = PlanGeometry.GetCorner(section, section.FirstIndex - 1, section.LastIndex - 1, useSecondary);
        if (Math.Max(first.Position.X, last.Position.X) <= point.X || Math.Min(first.Position.X, last.Position.X) >= point.X || Math.Max(first.Position.Y, last.Position.Y) <= point.Y || Math.Min(first.Position.Y, last.Position.Y) >= point.Y)
        {
            return new Point2D(0.0, 0.0);
        }
        PlanGeometry.GridCellRange cell = PlanGeometry.FindCell(section, point.X, point.Y, useSecondary);
        PlanGeometry.CellCorner maxMax = PlanGeometry.GetCorner(section, cell.CellMaxI, cell.CellMaxJ, useSecondary);
        PlanGeometry.CellCorner minMax = PlanGeometry.GetCorner(section, cell.CellMinI, cell.CellMaxJ, useSecondary);
        PlanGeometry.CellCorner maxMin = PlanGeometry.GetCorner(section, cell.CellMaxI, cell.CellMinJ, useSecondary);
        PlanGeometry.CellCorner minMin = PlanGeometry.GetCorner(section, cell.CellMinI, cell.CellMinJ, useSecondary);
        return PlanGeometry.Interpolate(point.X, point.Y, maxMax, minMax, maxMin, minMin);
    }

    /// <summary>
    /// firstX/Y interpolate by Y between the two corners of column CellMaxJ, and secondX/Y do the
    /// same for CellMinJ. The two results are mixed by the average of the X fractions along both
    /// rows, so a cell need not be a rectangle. For corners at X 0 (MaxJ) and X 10 (MinJ) on both
    /// rows, x = 2.5 weights first by 0.75 and second by 0.25. The rows must differ in Y and the
    /// columns in X.
    /// </summary>
    private static Point2D Interpolate(double x, double y, PlanGeometry.CellCorner maxMax, PlanGeometry.CellCorner minMax, PlanGeometry.CellCorner maxMin, PlanGeometry.CellCorner minMin)
    {
        double firstX = (maxMax.Position.Y - y) / (maxMax.Position.Y - minMax.Position.Y) * minMax.Value.X + (y - minMax.Position.Y) / (maxMax.Position.Y - minMax.Position.Y) * maxMax.Value.X;
        double firstY = (maxMax.Position.Y - y) / (maxMax.Position.Y - minMax.Position.Y) * minMax.Value.Y + (y - minMax.Position.Y) / (maxMax.Position.Y - minMax.Position.Y) * maxMax.Value.Y;
        double secondX = (maxMin.Position.Y - y) / (maxMin.Position.Y - minMin.Position.Y) * minMin.Value.X + (y - minMin.Position.Y) / (maxMin.Position.Y - minMin.Position.Y) * maxMin.Value.X;
        double secondY = (maxMin.Position.Y - y) / (maxMin.Position.Y - minMin.Position.Y) * minMin.Value.Y + (y - minMin.Position.Y) / (maxMin.Position.Y - minMin.Position.Y) * maxMin.Value.Y;
        double resultX = ((minMin.Position.X - x) / (minMin.Position.X - minMax.Position.X) + (maxMin.Position.X - x) / (maxMin.Position.X - maxMax.Position.X)) / 2.0 * firstX + ((x - minMax.Position.X) / (minMin.Position.X - minMax.Position.X) + (x - maxMax.Position.X) / (maxMin.Position.X - maxMax.Position.X)) / 2.0 * secondX;
        double resultY = ((minMin.Position.X - x) / (minMin.Position.X - minMax.Position.X) + (maxMin.Position.X - x) / (maxMin.Position.X - maxMax.Position.X)) / 2.0 * firstY + ((x - minMax.Position.X) / (minMin.Position.X - minMax.Position.X) + (x - maxMax.Position.X) / (maxMin.Position.X - maxMax.Position.X)) / 2.0 * secondY;
        return new Point2D(resultX, resultY);
    }

    /// <summary>
    /// Two binary searches make the first guess. The first runs down column 0 by Y and expects Y to
    /// fall as the row grows. The second runs along that row by X and expects X to fall as the
    /// column grows. A walk then corrects the guess.
    /// </summary>
    private static PlanGeometry.GridCellRange FindCell(ViewSection section, double x, double y, bool useSecondary)
    {
        double lowColumn = 0.0;
        double highColumn = section.LastIndex - 1;
        double lowRow = 0.0;
        double highRow = section.FirstIndex - 1;
        int row = 0;
        int column = 0;
        PlanGeometry.CellCorner current;
        current = default(PlanGeometry.CellCorner);
        PlanGeometry.CellCorner neighbour;
        neighbour = default(PlanGeometry.CellCorner);
        while (lowRow < highRow)
        {
            row = (int)Math.Floor((lowRow + highRow) / 2.0);
            current = PlanGeometry.GetCorner(section, row, column, useSecondary);
            if (current.Position.Y > y)
            {
                lowRow = row + 1;
            }
            else
            {
                highRow = row - 1;
            }
        }
        row = (int)Math.Floor((lowRow + highRow) / 2.0);
        while (lowColumn < highColumn)
        {
            column = (int)Math.Floor((lowColumn + highColumn) / 2.0);
            current = PlanGeometry.GetCorner(section, row, column, useSecondary);
            if (current.Position.X > x)
            {
                lowColumn = column + 1;
            }
            else
            {
                highColumn = column - 1;
            }
        }
        column = (int)Math.Floor((lowColumn + highColumn) / 2.0);
        PlanGeometry.GridCellRange range;
        range = default(PlanGeometry.GridCellRange);
        current = PlanGeometry.GetCorner(section, row, column, useSecondary);
        // Picks the neighbour column whose X brackets x together with the found column. If both
        // neighbours bracket it, the later check wins; if neither does, the J fields stay 0.
        if (column > 0)
        {
            neighbour = PlanGeometry.GetCorner(section, row, column - 1, useSecondary);
            if ((current.Position.X >= x && x >= neighbour.Position.X) || (current.Position.X <= x && x <= neighbour.Position.X))
            {
                range.CellMinJ = column - 1;
                range.CellMaxJ = column;
            }
        }
        // The column bound uses LastIndex and the row bound below uses FirstIndex, matching
        // the search ranges above.
        if (column < section.LastIndex - 1)
        {
            neighbour = PlanGeometry.GetCorner(section, row, column + 1, useSecondary);
            if ((current.Position.X >= x && x >= neighbour.Position.X) || (current.Position.X <= x && x <= neighbour.Position.X))
            {
                range.CellMinJ = column;
                range.CellMaxJ = column + 1;
            }
        }
        if (row > 0)
        {
            neighbour = PlanGeometry.GetCorner(section, row - 1, column, useSecondary);
            if ((current.Position.Y >= y && y >= neighbour.Position.Y) || (current.Position.Y <= y && y <= neighbour.Position.Y))
            {
                range.CellMinI = row - 1;
                range.CellMaxI = row;
            }
        }
        if (row < section.FirstIndex - 1)
        {
            neighbour = PlanGeometry.GetCorner(section, row + 1, column, useSecondary);
            if ((current.Position.Y >= y && y >= neighbour.Position.Y) || (current.Position.Y <= y && y <= neighbour.Position.Y))
            {
                range.CellMinI = row;
                range.CellMaxI = row + 1;
            }
        }
        Point2D target = new Point2D(x, y);
        PlanGeometry.CellCorner maxMax;
        PlanGeometry.CellCorner minMax;
        for (; ; )
        {
            maxMax = PlanGeometry.GetCorner(section, range.CellMaxI, range.CellMaxJ, useSecondary);
            minMax = PlanGeometry.GetCorner(section, range.CellMinI, range.CellMaxJ, useSecondary);
            PlanGeometry.CellCorner maxMin = PlanGeometry.GetCorner(section, range.CellMaxI, range.CellMinJ, useSecondary);
            PlanGeometry.CellCorner minMin = PlanGeometry.GetCorner(section, range.CellMinI, range.CellMinJ, useSecondary);
            // The four tests go around the cell's sides. A negative value means the point lies
            // beyond that side, so the cell steps one row or column that way and its corners are
            // re-read. The loop ends only when all four tests are non-negative.
            if (PlanGeometry.EdgeSide(minMax, minMin, target) < 0.0)
            {
                range.CellMinI--;
                range.CellMaxI--;
                continue;
            }
            if (PlanGeometry.EdgeSide(minMin, maxMin, target) < 0.0)
            {
                range.CellMinJ--;
                range.CellMaxJ--;
                continue;
            }
            if (PlanGeometry.EdgeSide(maxMin, maxMax, target) < 0.0)
            {
                range.CellMinI++;
                range.CellMaxI++;
                continue;
            }
            if (PlanGeometry.EdgeSide(maxMax, minMax, target) >= 0.0)
            {
                break;
            }
            range.CellMinJ++;
            range.CellMaxJ++;
        }
        return range;
    }

    /// <summary>
    /// FindCell reads the sign of Point2D.vhx, taken of the edge vector and the vector from the
    /// edge's end to the point, as the point's side of that edge.
    /// </summary>
    private static double EdgeSide(PlanGeometry.CellCorner from, PlanGeometry.CellCorner to, Point2D point)
    {
        Point2D edge = from.Position - to.Position;
        Point2D toPoint = point - to.Position;
        return Point2D.vhx(edge, toPoint);
    }

    private static PlanGeometry.CellCorner GetCorner(ViewSection section, int row, int column, bool useSecondary)
    {
        // The table is column-major with FirstIndex rows, so with FirstIndex 3, row 1 and column 2
        // read entry 7. Each rectangle stores the corner's position in X and Y and its offset in
        // Width and Height.
        BoundingRectangle rectangle = useSecondary ? section.Secondary[section.FirstIndex * column + row] : section.Primary[section.FirstIndex * column + row];
        PlanGeometry.CellCorner corner = new PlanGeometry.CellCorner
        {
            Value = new Point2D(rectangle.Width, rectangle.Height),
            Position = new Point2D(rectangle.X, rectangle.Y)
        };
        return corner;
    }

    private struct GridCellRange
    {
        public int CellMinI;

        public int CellMinJ;

        public int CellMaxI;

        public int CellMaxJ;
    }

    private struct CellCorner
    {
        public Point2D Value;

        public Point2D Position;
    }
}
