/*
 * Builds a grid-based spatial index over a set of contours and their boundary segments, then
 * flattens it into an array of nodes for lookup. Build runs first: it gathers layer ids, computes
 * the 2D bounds, and derives the segments and the normalising transform. ExpandRoot then splits
 * the bounds into 64 root cells built in parallel, and CreateGridForView refines each one until a
 * cell holds at most one segment or reaches the depth limit. FlattenGridForIndexing stores the
 * result breadth-first, with each leaf pointing at a segment or at an entry of the item id list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

internal sealed class SpatialPartitionTree
{
    /// <summary>
    /// Inverse of the box matrix for the bounds and the height range; it depends on mapBB, so Build
    /// recomputes it.
    /// </summary>
    public Matrix4 transform;

    private TreeEntry mapNode;

    /// <summary>
    /// Breadth-first flattening of the tree, in which each node's nextIndex gives its first child.
    /// </summary>
    private List<TreeNode> nodes;

    public uint sentinelIndex;

    public double minHeight;

    public double maxHeight;

    private BoundingBox2 mapBB;

    /// <summary>
    /// Depth at which CreateGridForView stops splitting and picks one segment; root cells are depth
    /// 1.
    /// </summary>
    private int maxSplit;

    /// <summary>
    /// Children per split cell, which GetRectForView lays out as a square grid, so the default of 4
    /// gives 2 by 2.
    /// </summary>
    private int numDiv;

    /// <summary>
    /// For each contour position, the indices of the segments that meet that contour's bounds;
    /// Build fills it.
    /// </summary>
    private Dictionary<int, List<int>> objectToBox = new Dictionary<int, List<int>>();

    private List<BoundarySegment> segments = new List<BoundarySegment>();

    private List<ContourSet> contours = new List<ContourSet>();

    /// <summary>
    /// Layer of each contour in input order, followed by the sentinel, so leaf itemIndex values are
    /// positions in this list and Count - 1 is the sentinel.
    /// </summary>
    private List<uint> itemIds = new List<uint>();

    private Dictionary<ContourSet, int> contourIndex = new Dictionary<ContourSet, int>();

    private Dictionary<uint, int> layerIndex = new Dictionary<uint, int>();

    private List<int> indicesBox = new List<int>();

    private List<int> indicesAab = new List<int>();

    private int sampleRate = 64;

    public SpatialPartitionTree(double minY, double maxY, uint sentinel, int depth, int split = 4)
    {
        mapBB = new BoundingBox2();
        maxSplit = depth;
        numDiv = split;
        sentinelIndex = sentinel;
        minHeight = minY;
        maxHeight = maxY;
        transform = CreateTransform();
        TreeNode node = TreeNode.CreateEmpty();
        // Until Build and ExpandRoot run, the only node maps everything to the sentinel item.
        node.itemIndex = (int)sentinel;
        mapNode = new TreeEntry { Node = node, Children = null };
        nodes = new List<TreeNode> { node };
    }

    public BoundingBox2 GetBounds()
    {
        return mapBB;
    }

    public void Build(List<ContourSet> e)
    {
        itemIds = e.Select(contour => contour.Layer).ToList();
        List<Edge> edges = new List<Edge>();

        for (int i = 0; i < e.Count; i++)
        {
            edges.AddRange(e[i].Segments);
            contourIndex[e[i]] = i;
            layerIndex[e[i].Layer] = i;
        }
        // The sentinel goes last, after every contour layer, so Count - 1 names it.
        itemIds.Add(sentinelIndex);
        mapBB = new BoundingBox2();
        foreach (Edge edge in edges)
        {
            mapBB.Include(edge.Start);
            mapBB.Include(edge.End);
        }
        transform = CreateTransform();
        segments = BoundarySegment.BuildSegments(edges, sentinelIndex, 0.01);
        indicesBox = Enumerable.Range(0, segments.Count).ToList();
        contours = e;
        indicesAab = Enumerable.Range(0, contours.Count).ToList();
        for (int j = 0; j < e.Count; j++)
        {
            objectToBox[j] = new List<int>();
            for (int k = 0; k < segments.Count; k++)
            {
                if (segments[k].Intersect(e[j].Bounds))
                {
                    objectToBox[j].Add(k);
                }
            }
        }
    }

    private TreeEntry CreateGridForView(BoundingBox2 region, List<int> segmentIds, List<int> contourIds, int depth)
    {
        // Only segments that touch this cell are tested further down, so each level narrows the
        // lists its children receive.
        List<int> inside = segmentIds.Where(index => segments[index].Intersect(region)).ToList();
        // Contours are filtered once, at root-cell level; deeper cells inherit that list
        // unchanged.
        List<int> candidates = depth == 1
            ? contourIds.Where(index => contours[index].TryMeasureOverlap(region, out double _)).ToList()
            : contourIds;

        TreeNode node = TreeNode.CreateEmpty();
        if (inside.Count == 1)
        {
            node.cellIndex = inside[0];
            return new TreeEntry { Node = node, Children = null };
        }
        // No segment crosses the cell, so it is labelled with a single item chosen by
        // FindDominantItem.
        if (inside.Count == 0)
        {
            node.itemIndex = FindDominantItem(region, candidates);
            return new TreeEntry { Node = node, Children = null };
        }
        // At the depth limit with several segments left, one segment stands for the cell, or an
        // item if none of them crosses it meaningfully.
        if (depth == maxSplit)
        {
            node = ChooseSplitSegment(inside, region);
            return new TreeEntry { Node = node, Children = null };
        }

        TreeEntry entry = new TreeEntry { Node = node, Children = new TreeEntry[numDiv] };
        for (int i = 0; i < numDiv; i++)
        {
            BoundingBox2 subRegion = GetRectForView(region, i, numDiv);
            entry.Children[i] = CreateGridForView(subRegion, inside, candidates, depth + 1);
        }
        return entry;
    }

    public void ExpandRoot()
    {
        if (contours.Count == 0)
        {
            return;
        }

        mapNode = new TreeEntry
        {
            Node = TreeNode.CreateEmpty(),
            Children = new TreeEntry[sampleRate]
        };

        // Each iteration writes only its own child slot and only reads the shared lists, which
        // lets the 64 root cells be built concurrently.
        Parallel.For(0, sampleRate, BuildQuadrant);

        FlattenGridForIndexing();
    }

    private void FlattenGridForIndexing()
    {
        // Nodes are emitted breadth-first, so the children of an entry are enqueued together and
        // end up in consecutive slots.
        nodes = new List<TreeNode>();
        Queue<TreeEntry> queue = new Queue<TreeEntry>();
        queue.Enqueue(mapNode);
        while (queue.Count > 0)
        {
            TreeEntry entry = queue.Dequeue();
            TreeNode node = entry.Node;
            if (entry.Children != null)
            {
                // This node lands at nodes.Count and every entry already queued comes before its
                // children, so its first child lands at nodes.Count + queue.Count + 1; for the
                // root that is 0 + 0 + 1 = 1, and its 64 children fill slots 1 to 64.
                node.nextIndex = nodes.Count + queue.Count + 1;
                foreach (TreeEntry child in entry.Children)
                {
                    queue.Enqueue(child);
                }
            }
            else
            {
                node.nextIndex = -1;
            }

            nodes.Add(node);
        }
    }

    /// <summary>
    /// Returns a copy of the flattened nodes with segment and item indices shifted by the given
    /// offsets; nextIndex is left unchanged.
    /// </summary>
    public TreeNode[] GetNodesWithOffset(int offsetCells, int offsetItems)
    {
        TreeNode[] ret = nodes.ToArray();

        for (int i = 0; i < ret.Length; i++)
        {
            AdjustField(ref ret[i].cellIndex, offsetCells);
            AdjustField(ref ret[i].itemIndex, offsetItems);
        }

        return ret;
    }

    private static void AdjustField(ref int fieldValue, int offset)
    {
        // -1 marks an unused field and stays -1; any other value gets the offset, so 3 with offset
        // 10 becomes 13.
        fieldValue += fieldValue == -1 ? 0 : offset;
    }

    /// <summary>
    /// Picks what a depth-limit cell stands for. It is called only when at least two segments meet
    /// the region, so byCoverage has keys when Max runs.
    /// </summary>
    private TreeNode ChooseSplitSegment(List<int> segmentIds, BoundingBox2 region)
    {
        TreeNode node = TreeNode.CreateEmpty();
        Dictionary<double, List<int>> byCoverage = new Dictionary<double, List<int>>();
        foreach (int index in segmentIds)
        {
            segments[index].Intersect(region, out Point2D start, out Point2D end, out bool startInside, out bool endInside);
            Point2D delta = end - start;
            // Coverage is the clipped length relative to the region's larger side: 5 units of
            // segment in a 10 by 5 cell gives 0.5. Segments that lie wholly inside the cell count
            // as 0.
            double coverage = delta.Length() / Math.Max(region.Size().X, region.Size().Y);
            if (startInside & endInside)
            {
                coverage = 0d;
            }
            if (byCoverage.TryGetValue(coverage, out List<int> sameCoverage))
            {
                sameCoverage.Add(index);
            }
            else
            {
                byCoverage[coverage] = new List<int> { index };
            }
        }

        double best = byCoverage.Keys.Max();
        // No segment crosses a meaningful share of the cell, so it takes the first contour that
        // contains its centre, or the sentinel when none does.
        if (best < 0.001)
        {
            foreach (ContourSet contour in contours)
            {
                if (contour.ContainsPoint(region.Center()))
                {
                    node.itemIndex = contourIndex[contour];
                    return node;
                }
            }
            node.itemIndex = itemIds.Count - 1;
        }
        else if (byCoverage[best].Count > 1)
        {
            // Several segments share the top coverage, so the one whose cut divides its clip box
            // most evenly is kept; because the test is >=, a later equal score wins.
            double bestBalance = -1d;
            int bestIndex = -1;
            foreach (int index in byCoverage[best])
            {
                BoundingBox2 clip = new BoundingBox2();
                segments[index].Intersect(region, out Point2D start, out Point2D end, out bool startInside, out bool endInside);
                if (startInside & endInside)
                {
                    clip.Include(start);
                    clip.Include(end);
                }
                else if (startInside | endInside)
                {
                    // With one end inside and both x values within the region, the box is the
                    // full-width band across the segment's y range, clamped to the region; the
                    // next branch does the same with the axes swapped.
                    if (region.Min.X < start.X && start.X < region.Max.X && region.Min.X < end.X && end.X < region.Max.X)
                    {
                        clip = new BoundingBox2(
                            new Point2D(region.Min.X, Math.Max(region.Min.Y, Math.Min(start.Y, end.Y))),
                            new Point2D(region.Max.X, Math.Min(region.Max.Y, Math.Max(start.Y, end.Y))));
                    }
                    else if (region.Min.Y < start.Y && start.Y < region.Max.Y && region.Min.Y < end.Y && end.Y < region.Max.Y)
                    {
                        clip = new BoundingBox2(
                            new Point2D(Math.Max(region.Min.X, Math.Min(start.X, end.X)), region.Min.Y),
                            new Point2D(Math.Min(region.Max.X, Math.Max(start.X, end.X)), region.Max.Y));
                    }
                    else
                    {
                        clip = region;
                    }
                }
                else
                {
                    clip = region;
                }

                Point2D[] corners = new Point2D[]
                {
                    clip.Min,
                    new Point2D(clip.Max.X, clip.Min.Y),
                    clip.Max,
                    new Point2D(clip.Min.X, clip.Max.Y)
                };
                double balance = SplitBalance(corners, start, end);
                if (balance >= bestBalance)
                {
                    bestBalance = balance;
                    bestIndex = index;
                }
            }
            node.cellIndex = bestIndex;
        }
        else
        {
            node.cellIndex = byCoverage[best][0];
        }
        return node;
    }

    /// <summary>
    /// Labels a cell that no segment crosses. Among candidates whose bounds meet the region and
    /// that contain its centre, the largest bounding-box overlap wins; the strict &gt; keeps the
    /// earliest on ties and never picks a zero-area overlap, leaving the sentinel as the default.
    /// </summary>
    private int FindDominantItem(BoundingBox2 region, List<int> candidates)
    {
        double bestArea = 0d;
        int bestItem = itemIds.Count - 1;
        foreach (int index in candidates)
        {
            if (contours[index].Bounds.Intersects(region) && contours[index].ContainsPoint(region.Center()))
            {
                BoundingBox2 overlap = BoundingBox2.Intersection(region, contours[index].Bounds);
                if (overlap.Size().X * overlap.Size().Y > bestArea)
                {
                    bestArea = overlap.Size().X * overlap.Size().Y;
                    bestItem = index;
                }
            }
        }
        return bestItem;
    }

    /// <summary>
    /// Splits bb into a square grid of sqrt(factor) columns and rows, filled row by row. For factor
    /// 64, step is one eighth of the size, and index 19 gives column 3, row 2.
    /// </summary>
    private BoundingBox2 GetRectForView(BoundingBox2 bb, int index, int factor)
    {
        Point2D step = (bb.Max - bb.Min) * (1.0 / Math.Sqrt(factor));
        int columns = (int)Math.Sqrt(factor);
        int column = index % columns;
        int row = index / columns;
        Point2D min = bb.Min + new Point2D(step.X * column, step.Y * row);
        Point2D max = bb.Min + new Point2D(step.X * (column + 1), step.Y * (row + 1));
        return new BoundingBox2(min, max);
    }

    /// <summary>
    /// Scores how evenly the line through start and end divides the clip box. It walks the corners
    /// in order and assigns each to a side by SideId, adding a cut endpoint to both sides where it
    /// lies on the edge leading to a corner. The result is the smaller area over the larger, and
    /// two negligible areas score 0.
    /// </summary>
    private double SplitBalance(Point2D[] corners, Point2D start, Point2D end)
    {
        BoundarySegment cut = new BoundarySegment(start, end, 1u, 0u);
        List<Point2D> firstSide = new List<Point2D>();
        List<Point2D> secondSide = new List<Point2D>();
        if (cut.SideId(corners[0]) >= 0u)
        {
            firstSide.Add(corners[0]);
        }
        else
        {
            secondSide.Add(corners[0]);
        }
        for (int i = 1; i < corners.Length; i++)
        {
            if (IsOnSegment(corners[i - 1], corners[i], start))
            {
                firstSide.Add(start);
                secondSide.Add(start);
                if (cut.SideId(corners[i]) >= 0u)
                {
                    firstSide.Add(corners[i]);
                }
                else
                {
                    secondSide.Add(corners[i]);
                }
            }
            else if (IsOnSegment(corners[i - 1], corners[i], end))
            {
                firstSide.Add(end);
                secondSide.Add(end);
                if (cut.SideId(corners[i]) >= 0u)
                {
                    firstSide.Add(corners[i]);
                }
                else
                {
                    secondSide.Add(corners[i]);
                }
            }
            else if (cut.SideId(corners[i]) >= 0u)
            {
                firstSide.Add(corners[i]);
            }
            else
            {
                secondSide.Add(corners[i]);
            }
        }
        double firstArea = PolygonArea(firstSide);
        double secondArea = PolygonArea(secondSide);
        if (firstArea <= 1e-08 && secondArea <= 1e-08)
        {
            return 0d;
        }
        return Math.Min(firstArea, secondArea) / Math.Max(firstArea, secondArea);
    }

    /// <summary>
    /// Fans triangles from the vertex average and sums Heron's product without the square root,
    /// which is each triangle's squared area. For a 2 by 2 square, each of the four triangles has
    /// area 1, so the sum is 4. An empty list returns 0.
    /// </summary>
    private double PolygonArea(List<Point2D> points)
    {
        double sum = 0d;
        Point2D centroid = Point2D.Zero();
        foreach (Point2D point in points)
        {
            centroid += point;
        }
        centroid /= (double)points.Count;
        for (int i = 0, j = points.Count - 1; i < points.Count; j = i++)
        {
            double edgeLength = (points[j] - points[i]).Length();
            double toCentroid = (points[j] - centroid).Length();
            double fromCentroid = (centroid - points[i]).Length();
            double halfPerimeter = (edgeLength + toCentroid + fromCentroid) / 2d;
            sum += halfPerimeter * (halfPerimeter - edgeLength) * (halfPerimeter - toCentroid) * (halfPerimeter - fromCentroid);
        }
        return sum;
    }

    /// <summary>
    /// Uses the triangle inequality: the point is on the segment when the two distances through it
    /// exceed the segment's length by less than 0.0001.
    /// </summary>
    private bool IsOnSegment(Point2D start, Point2D end, Point2D point)
    {
        Point2D toPoint = point - start;
        double distance = toPoint.Length();
        Point2D fromPoint = end - point;
        double total = distance + fromPoint.Length();
        Point2D whole = end - start;
        return total - whole.Length() < 0.0001;
    }

    /// <summary>
    /// Lifts each endpoint to (x, 0, y), applies matrix and keeps x and z as the new 2D point,
    /// passing the coordinates through float on the way; left and right ids carry over.
    /// </summary>
    public BoundarySegment.SegmentData[] GetTransformedCells(Matrix4 matrix)
    {
        BoundarySegment.SegmentData[] cells = new BoundarySegment.SegmentData[segments.Count];
        for (int i = 0; i < segments.Count; i++)
        {
            Point2D start = segments[i].Start;
            Point2D end = segments[i].End;
            Point2D mappedStart = matrix.TransformPoint(new Vector33((float)start.X, 0d, (float)start.Y)).Xz;
            Point2D mappedEnd = matrix.TransformPoint(new Vector33((float)end.X, 0d, (float)end.Y)).Xz;
            BoundarySegment segment = new BoundarySegment(mappedStart, mappedEnd, segments[i].LeftId, segments[i].RightId);
            cells[i] = segment.ToData();
        }
        return cells;
    }

    public uint[] GetItemIds()
    {
        return itemIds.ToArray();
    }

    /// <summary>
    /// Maps a pixel of a width-by-height grid linearly onto the bounds: with min (0, 0), size (100,
    /// 50) and width 10, x = 5 gives 50.
    /// </summary>
    public Point2D GetPoint(int x, int y, int width, int height)
    {
        double x_Transformed = mapBB.Min.X + mapBB.Size().X * ((float)x / (float)width);
        double y_Transformed = mapBB.Min.Y + mapBB.Size().Y * ((float)y / (float)height);
        var point = new Point2D(x_Transformed, y_Transformed);
        return point;
    }

    /// <summary>
    /// Same construction as CreateTransform, but with the caller's height range n to f in place of
    /// the stored one.
    /// </summary>
    public Transform CreateBoundsTransform(float n, float f)
    {
        BoundingBox3 cuboid = new BoundingBox3(new Vector33(mapBB.Min.X, n, mapBB.Min.Y), new Vector33(mapBB.Max.X, f, mapBB.Max.Y));
        Vector33[] corners = cuboid.Corners();
        Vector33 vec = corners[4] - corners[0];
        Vector33 vec2 = corners[2] - corners[0];
        Vector33 vec3 = corners[1] - corners[0];
        return new Transform(Matrix4.Invert(new Matrix4(vec.X, vec.Y, vec.Z, 0d, vec2.X, vec2.Y, vec2.Z, 0d, vec3.X, vec3.Y, vec3.Z, 0d, corners[0].X, corners[0].Y, corners[0].Z, 1d)));
    }

    /// <summary>
    /// Inverts a matrix whose first three rows are box edges from corner 0 and whose last row is
    /// corner 0, giving coordinates relative to the box over the bounds and the height range; 2D y
    /// becomes the third component.
    /// </summary>
    public Matrix4 CreateTransform()
    {
        BoundingBox3 box = new BoundingBox3(new Vector33(mapBB.Min.X, minHeight, mapBB.Min.Y), new Vector33(mapBB.Max.X, maxHeight, mapBB.Max.Y));
        Vector33[] boxCorners = box.Corners();
        Vector33 axisX = boxCorners[4] - boxCorners[0];
        Vector33 axisY = boxCorners[2] - boxCorners[0];
        Vector33 axisZ = boxCorners[1] - boxCorners[0];
        return Matrix4.Invert(new Matrix4(axisX.X, axisX.Y, axisX.Z, 0d, axisY.X, axisY.Y, axisY.Z, 0d, axisZ.X, axisZ.Y, axisZ.Z, 0d, boxCorners[0].X, boxCorners[0].Y, boxCorners[0].Z, 1d));
    }

    private void BuildQuadrant(int index)
    {
        BoundingBox2 region = GetRectForView(mapBB, index, sampleRate);
        mapNode.Children[index] = CreateGridForView(region, indicesBox, indicesAab, 1);
    }

    /// <summary>
    /// Flattened node: cellIndex names a segment, itemIndex a position in the item id list, and
    /// nextIndex the first child; -1 means unset.
    /// </summary>
    public struct TreeNode
    {
        public int cellIndex;

        public int itemIndex;

        public int nextIndex;

        public static TreeNode CreateEmpty()
        {
            return new TreeNode { cellIndex = -1, itemIndex = -1, nextIndex = -1 };
        }
    }

    public struct TreeEntry
    {
        public TreeNode Node;

        public TreeEntry[] Children;
    }
}
