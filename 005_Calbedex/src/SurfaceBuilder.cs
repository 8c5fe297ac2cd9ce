/*
 * Sweeps a pattern polygon along a path as quads and joins them with a union. BuildQuads places a
 * copy of the pattern at every path point, then links neighbouring copies into quads; the public
 * methods pass its result to GeometryHelpers.jbt, and the scaled variants also scale input
 * coordinates up and the result back down.
 */
using System;

internal sealed class SurfaceBuilder
{
    /// <summary>
    /// Pattern points are added to each path point when expandInwards is set and subtracted from it
    /// otherwise.
    /// </summary>
    private static TextLineList BuildQuads(ItemList pattern, ItemList path, bool expandInwards, bool closed)
    {
        int firstYStart = closed ? 0 : 1;
        int pnCount = pattern.Count;
        int polyCount = path.Count;
        TextLineList rows = new TextLineList(polyCount);
        foreach (PointVector point in path)
        {
            ItemList item = new ItemList(pnCount);
            if (expandInwards)
            {
                foreach (PointVector point2 in pattern)
                {
                    item.Add(point + point2);
                }
            }
            else
            {
                foreach (PointVector point3 in pattern)
                {
                    item.Add(point - point3);
                }
            }
            rows.Add(item);
        }
        TextLineList quads = new TextLineList((polyCount - firstYStart) * pnCount);
        // A closed path starts at row 0 paired with the last row, so the end joins the start; an
        // open path starts by pairing rows 0 and 1.
        int previousRow = closed ? (polyCount - 1) : 0;
        // Starting at the last column makes each row's first quad wrap from the last pattern point
        // back to the first.
        int previousColumn = pnCount - 1;
        for (int row = firstYStart; row < polyCount; row++)
        {
            for (int column = 0; column < pnCount; column++)
            {
                // With 3 pattern points, an open path of 4 points gives 3 × 3 = 9 quads; closed,
                // it gives 4 × 3 = 12.
                ItemList quad = new ItemList(4)
                {
                    rows[previousRow][previousColumn],
                    rows[row][previousColumn],
                    rows[row][column],
                    rows[previousRow][column]
                };
                // A quad for which jcd reports false is stored as returned by jcy instead.
                if (!GeometryHelpers.jcd(quad))
                {
                    quads.Add(GeometryHelpers.jcy(quad));
                }
                else
                {
                    quads.Add(quad);
                }
                previousColumn = column;
            }
            previousRow = row;
        }
        return quads;
    }

    public static TextLineList CreateSumQuads(ItemList pointCoords, ItemList axes, bool taper)
    {
        // The taper argument is passed on as the closed flag.
        return GeometryHelpers.jbt(SurfaceBuilder.BuildQuads(pointCoords, axes, true, taper), OperationKind.Union);
    }

    public static ScaledSignal CreateSumQuadsScaled(TextRowList pattern, TextRowList path, bool closed, int decimals)
    {
        // With decimals 3 the inputs go through jco with scale 1000 and the result through jcr
        // with 0.001.
        double scale = Math.Pow(10.0, decimals);
        return GeometryHelpers.jcr(GeometryHelpers.jbt(SurfaceBuilder.BuildQuads(GeometryHelpers.jco(pattern, scale), GeometryHelpers.jco(path, scale), true, closed), OperationKind.Union), 1.0 / scale);
    }

    public static TextLineList CreateDiffQuads(ItemList pointCoords, ItemList axes, bool taper)
    {
        return GeometryHelpers.jbt(SurfaceBuilder.BuildQuads(pointCoords, axes, false, taper), OperationKind.Union);
    }

    public static ScaledSignal CreateDiffQuadsScaled(TextRowList pattern, TextRowList path, bool closed, int decimals)
    {
        double scale = Math.Pow(10.0, decimals);
        return GeometryHelpers.jcr(GeometryHelpers.jbt(SurfaceBuilder.BuildQuads(GeometryHelpers.jco(pattern, scale), GeometryHelpers.jco(path, scale), false, closed), OperationKind.Union), 1.0 / scale);
    }
}
