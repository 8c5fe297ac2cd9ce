/*
 * Keeps only the segments that crowd one part of the drawing, or returns the input unchanged. It
 * splits the segments' overall extents into a grid of at most 32 by 32 cells and counts five
 * sample points per segment: its bounds center and four corners. If any cell is dense and more
 * than 90% of cells are empty, it returns the segments near the dense cells.
 */
using System;
using System.Collections.Generic;

internal static class DensityFilter
{
    public static List<SegmentBase> FilterByDensity(List<SegmentBase> segments)
    {
        // Each segment adds five samples, so the total is 5 × count, and the threshold is 5 ×
        // floor(0.9 × count). A dense cell therefore needs more than about 90% of all samples; for
        // example, 10 segments give 50 samples and a threshold of 45.
        int threshold = (int)(segments.Count * 0.9f) * 5;
        BoundingBox2 extents = SegmentBounds.Compute(segments, false, true, null);
        int columns, rows;
        // The longer side gets 32 cells and the shorter side gets proportionally fewer, clamped to
        // 1..32. For example, extents 200 wide and 50 high give 32 columns and (int)(32 / 200 ×
        // 50) = 8 rows.
        if (extents.GetSize().X / extents.GetSize().Y > 1d)
        {
            columns = 32;
            rows = Math.Min(32, Math.Max(1, (int)(32d / extents.GetSize().X * extents.GetSize().Y)));
        }
        else
        {
            rows = 32;
            columns = Math.Min(32, Math.Max(1, (int)(32d / extents.GetSize().Y * extents.GetSize().X)));
        }

        var counts = new int[columns, rows];
        // This is the Max.X of a freshly constructed box. It serves later as the marker for
        // segments whose bounds were never grown.
        double emptyMaxX = new BoundingBox2().Max.X;
        foreach (var segment in segments)
        {
            var bounds = new BoundingBox2();
            segment.GetBounds(bounds);
            Point2D[] corners =
            {
                bounds.GetCenter() - extents.Min,
                bounds.Min - extents.Min,
                new Point2D(bounds.Max.X, bounds.Min.Y) - extents.Min,
                new Point2D(bounds.Min.X, bounds.Max.Y) - extents.Min,
                bounds.Max - extents.Min
            };
            for (int i = 0; i < corners.Length; i++)
            {
                var corner = corners[i];
                // The sample's offset from the extents minimum is scaled to a cell index and
                // clamped. Samples on the max edge therefore land in the last cell instead of
                // overflowing.
                int column = Math.Min(columns - 1, Math.Max(0, (int)(corner.X / extents.GetSize().X * columns)));
                int row = Math.Min(rows - 1, Math.Max(0, (int)(corner.Y / extents.GetSize().Y * rows)));
                counts[column, row]++;
            }
        }

        // This is a float, so the empty-cell ratio below is a fractional division and not an
        // integer one.
        float cellCount = columns * rows;
        float emptyCells = 0f;
        var result = new List<SegmentBase>();
        bool foundDenseCell = false;
        for (int column = 0; column < columns; column++)
        {
            for (int row = 0; row < rows; row++)
            {
                if (counts[column, row] < 1)
                {
                    emptyCells++;
                }
                if (counts[column, row] > threshold)
                {
                    // This is the world-space center of the dense cell: the cell's origin plus
                    // half a cell, shifted back by the extents minimum.
                    var cellCenter = new Point2D(
                        column * extents.GetSize().X / columns + extents.GetSize().X / columns / 2d + extents.Min.X,
                        row * extents.GetSize().Y / rows + extents.GetSize().Y / rows / 2d + extents.Min.Y);
                    var cellSize = new Point2D(extents.GetSize().X / columns, extents.GetSize().Y / rows);
                    foreach (var segment in segments)
                    {
                        var bounds = new BoundingBox2();
                        segment.GetBounds(bounds);
                        // Segments with empty bounds are always kept, as are those centered within
                        // one cell size of the dense cell; each is added only once.
                        if ((bounds.Max.X == emptyMaxX || Math.Abs(cellCenter.X - bounds.GetCenter().X) < cellSize.X && Math.Abs(cellCenter.Y - bounds.GetCenter().Y) < cellSize.Y) && !result.Contains(segment))
                        {
                            result.Add(segment);
                        }
                    }
                    // Several dense cells can each add segments. The Contains check keeps the
                    // union free of duplicates.
                    foundDenseCell = true;
                }
            }
        }

        // Both conditions must hold. A drawing spread over many cells, or one with no dense cell,
        // keeps all of its segments.
        if (emptyCells / cellCount > 0.9 & foundDenseCell)
        {
            return result;
        }
        return segments;
    }
}
