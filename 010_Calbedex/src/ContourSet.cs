/*
 * Holds one layer's polygon loops with their bounding box, and can build an edge list, test
 * whether a point falls inside, and measure how much of a rectangle the loops cover. The
 * constructor computes Bounds from every loop point, while Segments stays null until BuildSegments
 * is called. ResolveOverlaps works across a whole list of sets: it finds nearly parallel, nearby
 * edges from different sets and moves their endpoints onto a shared line, editing the loop point
 * lists in place. ContainsPoint does a cheap bounds check before the per-loop test in
 * TouchesBoundary.
 */
using System;
using System.Collections.Generic;
using Clipper2Lib;

internal sealed class ContourSet
{
    /// <summary>
    /// Box around every loop point; ResolveOverlaps uses it with a tolerance margin as a coarse
    /// filter.
    /// </summary>
    public BoundingBox2 Bounds;
    /// <summary>
    /// Null until BuildSegments runs.
    /// </summary>
    public List<Edge> Segments;
    public uint Layer;
    /// <summary>
    /// Each entry is read as a TokenList of Vector2 points forming one closed loop.
    /// </summary>
    public ItemList Loops;

    public ContourSet(ItemList loops, uint layer)
    {
        Loops = loops;
        Layer = layer;
        Bounds = new BoundingBox2();

        // An empty loop list leaves Bounds as it was newly constructed.
        foreach (TokenList loop in loops)
        {
            foreach (Vector2 point in loop)
            {
                Bounds.Include(new Point2D(point.X, point.Y));
            }
        }

        Segments = null;
    }

    /// <summary>
    /// Rebuilds Segments from scratch on each call, so calling it twice does not duplicate edges.
    /// </summary>
    public void BuildSegments()
    {
        Segments = new List<Edge>();

        foreach (TokenList loop in Loops)
        {
            // Walks each loop backwards and joins every point to the one before it, wrapping at
            // zero; for three points the edges are 2→1, 1→0, 0→2.
            for (int i = loop.Count - 1; i >= 0; i--)
            {
                int previous = i == 0 ? loop.Count - 1 : i - 1;
                Segments.Add(new Edge(
                    new Point2D(loop[i].X, loop[i].Y),
                    new Point2D(loop[previous].X, loop[previous].Y),
                    Layer));
            }

            // Points are already in Bounds from the constructor, so this changes Bounds only if a
            // loop was edited since.
            foreach (Vector2 point in loop)
            {
                Bounds.Include(new Point2D(point.X, point.Y));
            }
        }
    }

    /// <summary>
    /// For every pair of sets a &lt; b, aligns edges that run within maxAngle of each other,
    /// overlap along their length and lie between minDistance and tolerance apart. Point lists
    /// inside the loops are changed in place, and a moved vertex is shared with the neighbouring
    /// edge of the same loop.
    /// </summary>
    public static void ResolveOverlaps(ref List<ContourSet> contours, double tolerance)
    {
        // Limit on the absolute value Point2D.vhx gives for the two edge directions.
        const double maxAngle = 0.05;
        // Smallest fraction of edge A, after clamping to 0..1, that edge B has to cover.
        const double minParameterSpan = 0.01;
        const double minEdgeLength = 0.001;
        // Edges closer than this are treated as already aligned and left alone.
        const double minDistance = 0.001;

        var expandedBounds = new Dictionary<int, BoundingBox2>();
        // Half the tolerance on each side, so two boxes that end up tolerance apart still overlap.
        var halfTolerance = new Point2D(tolerance / 2d, tolerance / 2d);
        for (int i = 0; i < contours.Count; i++)
        {
            expandedBounds[i] = new BoundingBox2(contours[i].Bounds.MinXY - halfTolerance, contours[i].Bounds.MaxXY + halfTolerance);
        }

        // Keyed by (set, loop, edge index); only the presence of a key matters. Once an edge has
        // moved, it is never moved again, and the other edge is fitted to it instead.
        var snapped = new Dictionary<(int, int, int), bool>();

        for (int a = 0; a < contours.Count - 1; a++)
        {
            for (int b = a + 1; b < contours.Count; b++)
            {
                for (int loopA = 0; loopA < contours[a].Loops.Count; loopA++)
                {
                    // Only loops that pass GeometryOps.IsPositive are considered; ContainsPoint treats
                    // the others as holes.
                    if (!GeometryOps.IsPositive(contours[a].Loops[loopA]))
                        continue;

                    TokenList pointsA = contours[a].Loops[loopA];

                    for (int i = pointsA.Count - 1; i >= 0; i--)
                    {
                        // Same backward wrap as BuildSegments: at i = 0 the previous point is the
                        // last one.
                        int previousA = (i == 0 ? pointsA.Count : i) - 1;
                        var edgeA = new Edge(
                            new Point2D(pointsA[i].X, pointsA[i].Y),
                            new Point2D(pointsA[previousA].X, pointsA[previousA].Y),
                            contours[a].Layer);

                        // Drops very short edges and edges that cannot reach set b's widened box
                        // before any loop of b is scanned.
                        if (edgeA.Length < minEdgeLength || !edgeA.Overlaps(expandedBounds[b]))
                            continue;

                        for (int loopB = 0; loopB < contours[b].Loops.Count; loopB++)
                        {
                            if (!GeometryOps.IsPositive(contours[b].Loops[loopB]))
                                continue;

                            TokenList pointsB = contours[b].Loops[loopB];

                            for (int j = pointsB.Count - 1; j >= 0; j--)
                            {
                                int previousB = (j == 0 ? pointsB.Count : j) - 1;
                                var edgeB = new Edge(
                                    new Point2D(pointsB[j].X, pointsB[j].Y),
                                    new Point2D(pointsB[previousB].X, pointsB[previousB].Y),
                                    contours[b].Layer);

                                if (edgeB.Length < minEdgeLength
                                    || !edgeB.Overlaps(expandedBounds[a])
                                    || Math.Abs(Point2D.vhx(edgeA.Direction, edgeB.Direction)) > maxAngle)
                                    continue;

                                // Positions of B's endpoints along A, where 0 is A.Start and 1 is
                                // A.End; values outside 0..1 lie beyond A.
                                double startParameter = edgeA.ParameterOf(edgeB.Start);
                                double endParameter = edgeA.ParameterOf(edgeB.End);
                                // Clamping measures only the part inside A. If B projects to 1.2
                                // and 1.5, both clamp to 1, the span is 0 and the pair is skipped.
                                if (Math.Abs(Clamp01(startParameter) - Clamp01(endParameter)) < minParameterSpan)
                                    continue;

                                // Uses the unclamped parameter, so the foot can lie on A's
                                // extended line.
                                Point2D foot = edgeA.PointAt(startParameter);
                                Point2D offset = foot - edgeB.Start;
                                double distance = offset.Length();
                                // Gap measured from B's start to A's line. With tolerance 0.01, a
                                // gap of 0.004 passes and a gap of 0.02 is skipped.
                                if (distance > tolerance || distance < minDistance)
                                    continue;

                                var keyA = (a, loopA, i);
                                var keyB = (b, loopB, j);
                                bool isSnappedA = snapped.ContainsKey(keyA);
                                bool isSnappedB = snapped.ContainsKey(keyB);

                                // Both edges already moved for some other pair, so neither is
                                // moved again.
                                if (isSnappedA && isSnappedB)
                                    continue;

                                // A is fixed, so B's endpoints are replaced by their projections
                                // onto A's line.
                                if (isSnappedA)
                                {
                                    Point2D newStart = edgeA.PointAt(startParameter);
                                    Point2D newEnd = edgeA.PointAt(endParameter);
                                    pointsB[j] = new Vector2(newStart.X, newStart.Y);
                                    pointsB[previousB] = new Vector2(newEnd.X, newEnd.Y);
                                    snapped[keyB] = true;
                                }
                                else if (isSnappedB)
                                {
                                    // B is fixed, so A's endpoints are moved onto B's line.
                                    Point2D newStart = edgeB.FootOf(edgeA.Start);
                                    Point2D newEnd = edgeB.FootOf(edgeA.End);
                                    pointsA[i] = new Vector2(newStart.X, newStart.Y);
                                    pointsA[previousA] = new Vector2(newEnd.X, newEnd.Y);
                                    snapped[keyA] = true;
                                }
                                else
                                {
                                    // Neither edge has moved yet. B shifts half the gap toward A,
                                    // and A's endpoints are projected onto that middle line. A gap
                                    // of 0.004 moves each side by 0.002.
                                    Point2D direction = (edgeB.Start - foot) / distance;
                                    Point2D middleStart = edgeB.Start - direction * distance / 2d;
                                    Point2D middleEnd = edgeB.End - direction * distance / 2d;
                                    var middleEdge = new Edge(middleStart, middleEnd, 0u);
                                    Point2D newStartA = middleEdge.FootOf(edgeA.Start);
                                    Point2D newEndA = middleEdge.FootOf(edgeA.End);

                                    pointsB[j] = new Vector2(middleStart.X, middleStart.Y);
                                    pointsB[previousB] = new Vector2(middleEnd.X, middleEnd.Y);
                                    pointsA[i] = new Vector2(newStartA.X, newStartA.Y);
                                    pointsA[previousA] = new Vector2(newEndA.X, newEndA.Y);
                                    snapped[keyA] = true;
                                    snapped[keyB] = true;
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Limits a value to the range 0..1, for example -0.3 → 0 and 1.7 → 1.
    /// </summary>
    private static double Clamp01(double value)
    {
        return Math.Max(Math.Min(value, 1d), 0d);
    }

    /// <summary>
    /// A point inside any hole loop gives false straight away, whatever the other loops say.
    /// Otherwise the result is true when at least one positive loop reports IsInside. Any other
    /// PointInPolygon result counts as outside.
    /// </summary>
    public bool TouchesBoundary(Point2D point)
    {
        var probe = new Vector2(point.X, point.Y);
        bool touches = false;

        foreach (TokenList loop in Loops)
        {
            bool isHole = !GeometryOps.IsPositive(loop);
            PointInPolygonResult position = GeometryOps.PointInPolygon(probe, loop, 2);

            // Returning here stops the scan, so a hole overrides positive loops met before or
            // after it.
            if (position == PointInPolygonResult.IsInside && isHole)
                return false;

            if (position == PointInPolygonResult.IsInside && !isHole)
                touches = true;
        }

        return touches;
    }

    /// <summary>
    /// Clips the loops to the box and returns the covered area through the out parameter. The
    /// method returns true only when that area is non-zero.
    /// </summary>
    public bool TryMeasureOverlap(BoundingBox2 box, out double area)
    {
        // Boxes that do not intersect cannot overlap, so the clipping step is skipped.
        if (!Bounds.Intersects(box))
        {
            area = 0d;
            return false;
        }

        // A closed rectangle path; its last point repeats the first.
        var clip = new ItemList(0);
        clip.Add(GeometryOps.MakePath(new double[]
        {
            box.MinXY.X, box.MinXY.Y,
            box.MaxXY.X, box.MinXY.Y,
            box.MaxXY.X, box.MaxXY.Y,
            box.MinXY.X, box.MaxXY.Y,
            box.MinXY.X, box.MinXY.Y
        }));

        // NonZero fill follows the winding of the loops, which matches how holes are told apart by
        // IsPositive.
        ItemList overlap = GeometryOps.Intersect(Loops, clip, ClipMode.NonZero, 2);
        area = GeometryOps.Area(overlap);
        return area != 0d;
    }

    /// <summary>
    /// Point-in-area test, with the cheap box rejection first.
    /// </summary>
    public bool ContainsPoint(Point2D point)
    {
        if (!Bounds.Contains(point))
            return false;

        return TouchesBoundary(point);
    }
}
