/*
 * Walks each contour of a ring and turns its vertices into a circular doubly linked list of
 * VertexPath nodes appended to pathList. It then classifies vertices by where the Y coordinate
 * changes direction. A vertex where Y turns from increasing to decreasing starts a Segment through
 * AddSegment, and one where Y turns from decreasing to increasing is flagged RightTop. With
 * forceUp the first node also gets Left and the last gets Right.
 */
using System.Collections.Generic;

/// <summary>
/// Line segment processor which turns rings of vertices into linked vertex paths and fill segments
/// without transforming them into a full 3D body.
/// </summary>
internal static class PathSegmenter
{
    /// <summary>
    /// The InFillSegment flag makes repeat calls for the same node no-ops, so a node starts at most
    /// one Segment while that flag stays set.
    /// </summary>
    internal static void AddSegment(VertexPath previous, FillRegion region, bool forceUp, List<Segment> segmentList)
    {
        // If it's been added, don't add again
        if ((previous.Flags & VertexFlags.InFillSegment) != 0)
        {
            return;
        }
        previous.Flags |= VertexFlags.InFillSegment;
        Segment seg = new Segment(previous, region, forceUp);
        segmentList.Add(seg);
    }

    internal static void BuildSegments(Ring ring, FillRegion region, bool forceUp, List<Segment> segmentList, List<VertexPath> pathList)
    {
        VertexPath pathIter;

        int vertexCount = 0;
        foreach (Context2 path in ring)
        {
            vertexCount += path.Count;
        }

        pathList.Capacity = pathList.Count + vertexCount;

        foreach (Context2 path in ring)
        {
            VertexPath previousPath = null;
            VertexPath firstPath = null;

            foreach (Vertex v in path)
            {
                if (previousPath == null)
                {
                    previousPath = new VertexPath(v, VertexFlags.None, null);
                    pathList.Add(previousPath);
                    firstPath = previousPath;
                }
                else
                {
                    // Only consecutive repeats are pruned; a vertex that recurs later in the
                    // contour gets its own node.
                    if (previousPath.StartVertex != v) // prune duplicated points
                    {
                        VertexPath vp = new VertexPath(v, VertexFlags.None, previousPath);
                        pathList.Add(vp);
                        previousPath.Next = vp;
                        previousPath = vp;
                    }
                }
            }

            // A contour with fewer than two nodes is never linked into a ring or classified,
            // though its node stays in pathList.
            if (previousPath != null && previousPath.Previous != null)
            {
                // Without forceUp, a contour that repeats its first vertex at the end leaves that
                // last node out of the ring, although it stays in pathList; with forceUp the
                // repeat is kept.
                if (!forceUp && firstPath.StartVertex == previousPath.StartVertex)
                {
                    previousPath = previousPath.Previous;
                }

                previousPath.Next = firstPath;
                firstPath.Previous = previousPath;

                if (forceUp || previousPath.Next != previousPath)
                {
                    bool wasForward;
                    if (forceUp)
                    {
                        // First, determine whether we were going forward or backward, by looking for non-horizontal lines
                        // Then set the flags in the appropriate direction
                        VertexPath scanIter = firstPath.Next;
                        // If every vertex shares the first one's Y, the scan returns to firstPath,
                        // the comparison is equal and wasForward is true.
                        while (scanIter != firstPath && scanIter.StartVertex.Y == firstPath.StartVertex.Y)
                        {
                            scanIter = scanIter.Next;
                        }
                        wasForward = scanIter.StartVertex.Y <= firstPath.StartVertex.Y;
                        if (wasForward)
                        {
                            firstPath.Flags = VertexFlags.Left;
                            AddSegment(firstPath, region, true, segmentList);
                        }
                        else
                        {
                            firstPath.Flags = VertexFlags.Left | VertexFlags.RightTop;
                        }
                    }
                    else
                    {
                        // Try other direction, backwards
                        pathIter = firstPath.Previous;
                        // Direction comes from the nearest earlier vertex with a different Y:
                        // first Y 5 and that vertex at Y 8 give true, meaning Y decreases into the
                        // first node.
                        while (pathIter != firstPath && pathIter.StartVertex.Y == firstPath.StartVertex.Y)
                        {
                            pathIter = pathIter.Previous;
                        }
                        if (pathIter == firstPath)
                        {
                            // Such a contour stays linked as a ring and in pathList but gets no
                            // flags or segments.
                            continue;  // this contour is a single horizontal line, so just skip it
                        }

                        wasForward = pathIter.StartVertex.Y > firstPath.StartVertex.Y;
                    }

                    // Keeps the starting direction so that the end of the walk can tell whether
                    // the closing edge back to firstPath changes direction.
                    bool searchingForStart = wasForward;
                    VertexPath prevPath = firstPath;
                    pathIter = firstPath.Next;
                    while (pathIter != firstPath)
                    {
                        // Equal Y values keep the current direction, so at a horizontal run the
                        // flag or segment lands on the run's last vertex.
                        if (pathIter.StartVertex.Y > prevPath.StartVertex.Y && wasForward)
                        {
                            prevPath.Flags |= VertexFlags.RightTop;
                            wasForward = false;
                        }
                        else if (pathIter.StartVertex.Y < prevPath.StartVertex.Y && !wasForward)
                        {
                            wasForward = true;
                            AddSegment(prevPath, region, forceUp, segmentList);
                        }

                        prevPath = pathIter;
                        pathIter = pathIter.Next;
                    }

                    if (forceUp)
                    {
                        // With forceUp the last node always closes the contour: it gets Right plus
                        // either RightTop or a Segment, depending on the final direction.
                        prevPath.Flags |= VertexFlags.Right;
                        if (wasForward)
                        {
                            prevPath.Flags |= VertexFlags.RightTop;
                        }
                        else
                        {
                            AddSegment(prevPath, region, true, segmentList);
                        }
                    }
                    else
                    {
                        // The loop never compares the last node with firstPath, so if the final
                        // direction differs from the starting one, the turn belongs to the last
                        // node and is recorded here.
                        if (wasForward != searchingForStart)
                        {
                            if (searchingForStart)
                            {
                                AddSegment(prevPath, region, false, segmentList);
                            }
                            else
                            {
                                prevPath.Flags |= VertexFlags.RightTop;
                            }
                        }
                    }
                }
            }
        }
    }
}
