/*
 * Checks whether every open edge of a mesh graph (an edge with fewer than two faces) is covered by
 * other edges lying along it. HasFullCoverage walks EdgeFaces, and for each open edge
 * CollectCandidates gathers intervals by walking vertex adjacency through vertices that IsNearLine
 * accepts. IsEdgeOnEdge and Interval.CoversUnitRange then decide what counts as covered. The
 * constructor's tolerance and scale are used only by IsNearLine.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal sealed class GeometryChecker
{
    private double tolerance;

    private double scale;

    public GeometryChecker(double tolerance, double scale)
    {
        this.tolerance = tolerance;
        this.scale = scale;
    }

    private bool IsOnSegment(Vector33 point, Vector33 start, Vector33 end)
    {
        if (point == start || point == end) return true;
        if (start == end) return false;
        var fromStart = point - start;
        var direction = end - start;
        var fromEnd = point - end;
        // Both dot products must be non-negative, so the point projects between the endpoints;
        // e.g. start (0,0,0), end (2,0,0), point (3,0,0) gives fromEnd·(-direction) = -2 and is
        // rejected.
        if (fromStart.Dot(direction) < 0d || fromEnd.Dot(-direction) < 0d)
            return false;
        return IsNearLine(point, start, end);
    }

    private bool IsEdgeOnEdge(TriangleMesh2 mesh, MeshGraph.Edge edge, MeshGraph.Edge other)
    {
        var start = mesh.GetVertex(edge.First());
        var end = mesh.GetVertex(edge.Second());
        return IsOnSegment(mesh.GetVertex(other.First()), start, end) && IsOnSegment(mesh.GetVertex(other.Second()), start, end);
    }

    public bool HasFullCoverage(MeshGraph graph, out int maxCandidates)
    {
        var openEdges = new HashSet<MeshGraph.Edge>();
        var coveredEdges = new HashSet<MeshGraph.Edge>();
        maxCandidates = 0;
        foreach (var pair in graph.EdgeFaces)
        {
            if (pair.Value.Count < 2)
            {
                var edge = pair.Key;
                openEdges.Add(edge);
                var faceIndex = pair.Value.First();
                var candidates = CollectCandidates(edge, graph, graph.Mesh.GetTriangles()[faceIndex]);
                maxCandidates = Math.Max(maxCandidates, candidates.Count);
                // Above 1000 candidates the method returns true at once and skips the remaining
                // edges, so maxCandidates then reflects only the edges seen so far.
                if (candidates.Count > 1000) return true;
                // Candidate edges with both endpoints on the open edge's segment are marked
                // covered too.
                coveredEdges.UnionWith(candidates.Where(candidate => IsEdgeOnEdge(graph.Mesh, edge, candidate.Key)).Select(candidate => candidate.Key));
                if (candidates.Count > 0 && Interval.CoversUnitRange(candidates)) coveredEdges.Add(edge);
            }
        }
        // With no open edges both sets are empty and the result is true.
        return coveredEdges.IsSupersetOf(openEdges);
    }

    private HashSet<Interval> CollectCandidates(MeshGraph.Edge edge, MeshGraph graph, TriangleMesh2.Triangle triangle)
    {
        var start = graph.Mesh.GetVertex(edge.First());
        var end = graph.Mesh.GetVertex(edge.Second());
        start.Distance(end);
        var result = new HashSet<Interval>();
        var visited = new HashSet<int>();
        var stack = new Stack<int>();
        stack.Push(edge.First());
        stack.Push(edge.Second());
        // Edges of the face that owns the open edge stay out of the result but are still walked
        // through.
        var exclude = new HashSet<MeshGraph.Edge>(triangle.GetEdges());
        while (stack.Count() > 0)
        {
            var current = stack.Pop();
            visited.Add(current);
            foreach (var next in graph.VertexAdjacency[current].Where(vertex => IsNearLine(graph.Mesh.GetVertex(vertex), start, end)))
            {
                var candidate = new MeshGraph.Edge(current, next);
                if (!exclude.Contains(candidate))
                    result.Add(new Interval(candidate, edge, graph.Mesh));
                if (!visited.Contains(next))
                    stack.Push(next);
            }
        }
        return result;
    }

    private bool IsNearLine(Vector33 point, Vector33 start, Vector33 end)
    {
        if (point == start || point == end) return true;
        if (start == end) return false;
        var offset = point - start;
        var direction = end - start;
        var projection = offset.Dot(direction);
        var directionLength = direction.Length();
        var projected = Math.Pow(projection, 2) / directionLength;
        // Endpoints always pass and a zero-length line rejects every other point; otherwise offset
        // length minus projection² over direction length, times scale², must fall below
        // tolerance².
        return (offset.Length() - projected) * Math.Pow(scale, 2) < Math.Pow(tolerance, 2);
    }
}
