/*
 * Builds connectivity data over a mesh held in an AnimationClip. Vertices are merged by value
 * unless duplicates are allowed, and each added element records its edges, the faces on each edge,
 * vertex adjacency and element neighbours. Neighbours come from shared edges or shared vertices
 * depending on the element link mode, and the orientation checks and repairs require the edge
 * mode. Elements are grouped by walking the neighbour sets, and SplitIntoComponents copies each
 * group into a separate graph. Every query reads state filled by GetOrAddVertex and AddElement, so
 * an element's vertices must be added before the element.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal sealed partial class ConnectivityGraph
{
    private VertexLinkMode vertexLinkMode;
    private ElementLinkMode elementLinkMode;
    private bool allowDuplicateVertices;
    private bool keepElementsUnchecked;
    public readonly AnimationClip Mesh = new AnimationClip();
    /// <summary>
    /// Maps a vertex value to its index in Mesh; it is filled only when duplicate vertices are not
    /// allowed.
    /// </summary>
    private Dictionary<Vector32, int> vertexIndices = new Dictionary<Vector32, int>();
    /// <summary>
    /// Keys are undirected edges, so elements that share an edge in either direction land in one
    /// set of element indices.
    /// </summary>
    public Dictionary<Edge, HashSet<int>> EdgeFaces = new Dictionary<Edge, HashSet<int>>();
    /// <summary>
    /// Holds a set of element indices per vertex, filled only in ByVertex mode.
    /// </summary>
    private Dictionary<int, HashSet<int>> vertexElements = new Dictionary<int, HashSet<int>>();
    private Dictionary<int, NodeInfo> nodes = new Dictionary<int, NodeInfo>();
    public Dictionary<int, HashSet<int>> VertexAdjacency = new Dictionary<int, HashSet<int>>();

    public ConnectivityGraph(VertexLinkMode vertexLinkMode, ElementLinkMode elementLinkMode, bool allowDuplicateVertices, bool keepElementsUnchecked)
    {
        this.vertexLinkMode = vertexLinkMode;
        this.elementLinkMode = elementLinkMode;
        this.allowDuplicateVertices = allowDuplicateVertices;
        this.keepElementsUnchecked = keepElementsUnchecked;
    }

    /// <summary>
    /// Rebuilds a graph from source, remapping source vertex indices through GetOrAddVertex. This
    /// constructor never assigns the link modes or flags, so they keep their field defaults, and an
    /// empty source returns before anything is added.
    /// </summary>
    public ConnectivityGraph(AnimationClip source, double scale = 1.0, bool skipDegenerate = false)
    {
        if (source.GetVertexCount() == 0)
            return;

        int[] vertexMap = new int[source.GetVertexCount()];
        int position = 0;
        foreach (Vector32 vertex in source.GetVertices())
        {
            vertexMap[position] = GetOrAddVertex(vertex);
            position++;
        }

        foreach (AnimationClip.AnimationKey sourceElement in source.GetElements())
        {
            AnimationClip.AnimationKey element = sourceElement.IsQuad() ? new AnimationClip.AnimationKey(vertexMap[sourceElement.GetFirst()], vertexMap[sourceElement.GetSecond()], vertexMap[sourceElement.GetThird()], vertexMap[sourceElement.GetFourth()]) : new AnimationClip.AnimationKey(vertexMap[sourceElement.GetFirst()], vertexMap[sourceElement.GetSecond()], vertexMap[sourceElement.GetThird()]);
            // With skipDegenerate set, an element is dropped when its area times scale squared is
            // below 1e-6; for example, area 0.0004 at scale 0.01 gives 4e-8, so that element is
            // dropped.
            if (!skipDegenerate || !(Mesh.GetElementArea(element) * scale * scale < 0.000001))
                AddElement(element);
        }
    }

    /// <summary>
    /// An edge used by fewer than two elements lies on an open border.
    /// </summary>
    public bool HasBoundaryEdges()
    {
        return EdgeFaces.Values.Any(faces => faces.Count < 2);
    }

    private void AddEdgeFace(Edge edge, int element)
    {
        if (!EdgeFaces.ContainsKey(edge))
            EdgeFaces.Add(edge, new HashSet<int>() { element });
        else
            EdgeFaces[edge].Add(element);
    }

    private void LinkVertices(int first, int second)
    {
        if (!VertexAdjacency.ContainsKey(first))
            VertexAdjacency.Add(first, new HashSet<int>() { second });
        else
            VertexAdjacency[first].Add(second);

        if (!VertexAdjacency.ContainsKey(second))
            VertexAdjacency.Add(second, new HashSet<int>() { first });
        else
            VertexAdjacency[second].Add(first);
    }

    public int GetOrAddVertex(Vector32 vertex)
    {
        // Each path below either assigns index or fills it through TryGetValue, so this starting
        // value is never returned.
        int index = Mesh.GetVertexCount() - 1;
        if (allowDuplicateVertices)
        {
            Mesh.AddVertex(vertex);
            // Registering an empty adjacency set lets vertices that have no edges still appear in
            // VertexAdjacency.
            if (vertexLinkMode == VertexLinkMode.Connected)
                VertexAdjacency.Add(Mesh.GetVertexCount() - 1, new HashSet<int>());

            // AddElement's ByVertex branch indexes this set directly, so every vertex needs one
            // before an element uses it.
            if (elementLinkMode == ElementLinkMode.ByVertex)
                vertexElements.Add(Mesh.GetVertexCount() - 1, new HashSet<int>());

            index = Mesh.GetVertexCount() - 1;
        }
        else if (!vertexIndices.TryGetValue(vertex, out index))
        {
            Mesh.AddVertex(vertex);
            if (vertexLinkMode == VertexLinkMode.Connected)
                VertexAdjacency.Add(Mesh.GetVertexCount() - 1, new HashSet<int>());

            if (elementLinkMode == ElementLinkMode.ByVertex)
                vertexElements.Add(Mesh.GetVertexCount() - 1, new HashSet<int>());

            index = Mesh.GetVertexCount() - 1;
            vertexIndices.Add(vertex, index);
        }

        return index;
    }

    public void AddElement(AnimationClip.AnimationKey element)
    {
        Edge edge = default;
        // Unless checks are skipped, Validate may return null, and the element is then ignored.
        AnimationClip.AnimationKey? checkedElement = keepElementsUnchecked ? element : AnimationClip.Validate(element);
        if (!checkedElement.HasValue)
            return;

        AnimationClip.AnimationKey key = checkedElement.Value;
        Mesh.AddElement(key.GetFirst(), key.GetSecond(), key.GetThird(), key.GetFourth());
        // The element's index is its position in Mesh, and the same index keys nodes and the face
        // sets.
        int elementIndex = Mesh.GetElementCount() - 1;
        nodes.Add(elementIndex, new NodeInfo());

        foreach (Edge elementEdge in key.GetEdges())
        {
            edge = elementEdge;
            AddEdgeFace(edge, elementIndex);
            nodes[elementIndex].Elements.Add(edge);
            if (vertexLinkMode == VertexLinkMode.Connected)
                LinkVertices(edge.FirstVertex(), edge.SecondVertex());

            if (elementLinkMode == ElementLinkMode.ByEdge)
            {
                // The face set for this edge already includes the new element, so the element is
                // added as its own neighbour and then removed again below.
                foreach (int neighbor in EdgeFaces[edge])
                {
                    nodes[neighbor].Neighbors.Add(elementIndex);
                    nodes[elementIndex].Neighbors.Add(neighbor);
                }

                nodes[elementIndex].Neighbors.Remove(elementIndex);
            }
        }

        if (elementLinkMode == ElementLinkMode.ByVertex)
        {
            // All vertices are registered first, so the second pass links the element to every
            // element sharing any of its vertices, including itself until it is removed.
            var vertices = key.GetVertexIndices();
            foreach (int vertex in vertices)
                vertexElements[vertex].Add(elementIndex);

            foreach (int vertex in vertices)
            {
                foreach (int neighbor in vertexElements[vertex])
                {
                    nodes[neighbor].Neighbors.Add(elementIndex);
                    nodes[elementIndex].Neighbors.Add(neighbor);
                }

                nodes[elementIndex].Neighbors.Remove(elementIndex);
            }
        }
    }

    /// <summary>
    /// Appends the other graph's mesh to this one. Vertices are remapped through GetOrAddVertex, so
    /// equal positions merge when duplicates are not allowed, and elements pass through
    /// AddElement's checks.
    /// </summary>
    public void CopyFrom(ConnectivityGraph other)
    {
        int[] vertexMap = new int[other.Mesh.GetVertexCount()];
        int position = 0;
        foreach (Vector32 vertex in other.Mesh.GetVertices())
        {
            vertexMap[position] = GetOrAddVertex(vertex);
            position++;
        }

        foreach (AnimationClip.AnimationKey sourceElement in other.Mesh.GetElements())
        {
            AnimationClip.AnimationKey element = sourceElement.IsQuad() ? new AnimationClip.AnimationKey(vertexMap[sourceElement.GetFirst()], vertexMap[sourceElement.GetSecond()], vertexMap[sourceElement.GetThird()], vertexMap[sourceElement.GetFourth()]) : new AnimationClip.AnimationKey(vertexMap[sourceElement.GetFirst()], vertexMap[sourceElement.GetSecond()], vertexMap[sourceElement.GetThird()]);
            AddElement(element);
        }
    }

    /// <summary>
    /// Runs an iterative depth-first search over the element neighbour sets. An element leaves the
    /// unvisited set when first reached, so each element ends up in exactly one component.
    /// </summary>
    private List<HashSet<int>> FindComponents()
    {
        HashSet<int> unvisited = new HashSet<int>(Enumerable.Range(0, Mesh.GetElementCount()));
        Stack<int> pending = new Stack<int>();
        List<HashSet<int>> components = new List<HashSet<int>>();

        while (unvisited.Count != 0)
        {
            int start = unvisited.First();
            unvisited.Remove(start);
            pending.Push(start);
            HashSet<int> component = new HashSet<int>() { start };

            while (pending.Count != 0)
            {
                int current = pending.Pop();
                foreach (int neighbor in nodes[current].Neighbors)
                {
                    if (unvisited.Contains(neighbor))
                    {
                        component.Add(neighbor);
                        unvisited.Remove(neighbor);
                        pending.Push(neighbor);
                    }
                }
            }

            components.Add(component);
        }

        return components;
    }

    public List<ConnectivityGraph> SplitIntoComponents()
    {
        List<ConnectivityGraph> graphs = new List<ConnectivityGraph>();
        var components = FindComponents();
        Action<int, ConnectivityGraph, Dictionary<int, int>> copyVertex = new Action<int, ConnectivityGraph, Dictionary<int, int>>(CopyVertex);
        foreach (HashSet<int> component in components)
        {
            // Because it is built from an empty clip, the new graph keeps its fields' default
            // modes and flags rather than copying this graph's.
            ConnectivityGraph graph = new ConnectivityGraph(new AnimationClip());
            // Only the first mapping for each source vertex is stored, so every element of the
            // component refers to the same copy.
            Dictionary<int, int> vertexMap = new Dictionary<int, int>();
            foreach (int elementIndex in component)
            {
                AnimationClip.AnimationKey element = Mesh.GetElements()[elementIndex];
                copyVertex(element.GetFirst(), graph, vertexMap);
                copyVertex(element.GetSecond(), graph, vertexMap);
                copyVertex(element.GetThird(), graph, vertexMap);

                if (element.IsQuad())
                {
                    copyVertex(element.GetFourth(), graph, vertexMap);
                    graph.AddElement(new AnimationClip.AnimationKey(vertexMap[element.GetFirst()], vertexMap[element.GetSecond()], vertexMap[element.GetThird()], vertexMap[element.GetFourth()]));
                }
                else
                    graph.AddElement(new AnimationClip.AnimationKey(vertexMap[element.GetFirst()], vertexMap[element.GetSecond()], vertexMap[element.GetThird()]));
            }
            graphs.Add(graph);
        }

        return graphs;
    }

    /// <summary>
    /// Two elements agree when neither holds an edge walked in the same direction by the other; an
    /// edge stored as (0,1) in one and (1,0) in the other agrees, while (0,1) in both does not.
    /// </summary>
    private bool AreConsistentlyOriented(int element, int neighbor)
    {
        foreach (Edge elementEdge in nodes[element].Elements)
        {
            Edge edge = elementEdge;
            foreach (Edge neighborEdge in nodes[neighbor].Elements)
            {
                if (edge.FirstVertex() == neighborEdge.FirstVertex() && edge.SecondVertex() == neighborEdge.SecondVertex())
                    return false;
            }
        }
        return true;
    }

    public bool IsWellOriented()
    {
        // Orientation checks need edge-based neighbours, so any other mode throws.
        if (elementLinkMode != ElementLinkMode.ByEdge)
            throw new InvalidOperationException(ResourceStringCache.GetString(-1250889619));
        for (int element = 0; element < Mesh.GetElementCount(); element++)
        {
            foreach (int neighborIndex in nodes[element].Neighbors)
            {
                int neighbor = neighborIndex;
                if (!AreConsistentlyOriented(neighbor, element))
                    return false;
            }
        }

        return true;
    }

    public double GetConnectedAreaRatio()
    {
        if (elementLinkMode != ElementLinkMode.ByEdge)
            throw new InvalidOperationException(ResourceStringCache.GetString(-1250889619));

        Func<AnimationClip.AnimationKey, double> computeArea = new Func<AnimationClip.AnimationKey, double>(ComputeArea);
        double totalArea = 0.0;
        double flippedArea = 0.0;
        for (int element = 0; element < Mesh.GetElementCount(); element++)
        {
            HashSet<int> neighbors = nodes[element].Neighbors;
            double area = computeArea(Mesh.GetElements().ElementAt(element));
            foreach (int neighbor in neighbors)
            {
                if (!AreConsistentlyOriented(neighbor, element))
                {
                    flippedArea += area;
                    // One disagreeing neighbour is enough, and the break keeps the element's area
                    // from being counted more than once.
                    break;
                }
            }

            totalArea += area;
        }

        // The result is the share of area held by elements that agree with every neighbour; for
        // example, 2 disagreeing units out of 10 gives 0.8. The doubled areas from ComputeArea
        // cancel out, and with no elements, 0/0 yields NaN.
        return (1.0 - (flippedArea / totalArea));
    }

    private void FlipIfInconsistent(int element, int reference)
    {
        Edge edge = default;
        bool inconsistent = false;
        foreach (Edge elementEdge in nodes[element].Elements)
        {
            edge = elementEdge;
            foreach (Edge referenceEdge in nodes[reference].Elements)
            {
                if (edge.FirstVertex() == referenceEdge.FirstVertex() && edge.SecondVertex() == referenceEdge.SecondVertex())
                {
                    inconsistent = true;
                    break;
                }
            }
        }

        if (inconsistent)
        {
            Mesh.FlipElement(element);
            // The stored edges are reversed to match the flipped element, so later comparisons see
            // its new direction. EdgeFaces needs no change because Edge equality ignores
            // direction.
            nodes[element].Elements = new HashSet<Edge>(nodes[element].Elements.Select(reversed => { reversed = new Edge(reversed.SecondVertex(), reversed.FirstVertex()); return reversed; }));
        }
    }

    /// <summary>
    /// Walks each component depth-first and flips every newly reached element to agree with the
    /// element it was reached from. The same Mesh instance is changed and returned.
    /// </summary>
    public AnimationClip MakeConsistentlyOriented()
    {
        if (elementLinkMode != ElementLinkMode.ByEdge)
            throw new InvalidOperationException(ResourceStringCache.GetString(-1250889567));

        HashSet<int> unvisited = new HashSet<int>(Enumerable.Range(0, Mesh.GetElementCount()));
        Stack<int> pending = new Stack<int>();

        while (unvisited.Count != 0)
        {
            int start = unvisited.First();
            unvisited.Remove(start);
            pending.Push(start);

            while (pending.Count != 0)
            {
                int current = pending.Pop();
                foreach (int neighbor in nodes[current].Neighbors)
                {
                    if (unvisited.Contains(neighbor))
                    {
                        FlipIfInconsistent(neighbor, current);
                        unvisited.Remove(neighbor);
                        pending.Push(neighbor);
                    }
                }
            }
        }

        return Mesh;
    }

    private void CopyVertex(int vertex, ConnectivityGraph target, Dictionary<int, int> vertexMap)
    {
        int targetIndex = target.GetOrAddVertex(Mesh.GetVertex(vertex));
        if (!vertexMap.ContainsKey(vertex))
            vertexMap.Add(vertex, targetIndex);
    }

    /// <summary>
    /// Sums cross-product lengths, each of which is twice a triangle's area, and splits a quad into
    /// (first, second, third) and (first, third, fourth). For example, the triangle (0,0,0),
    /// (1,0,0), (0,1,0) gives 1, not 0.5.
    /// </summary>
    private double ComputeArea(AnimationClip.AnimationKey element)
    {
        Vector32 first = Mesh.GetVertex(element.GetFirst());
        Vector32 second = Mesh.GetVertex(element.GetSecond());
        Vector32 third = Mesh.GetVertex(element.GetThird());
        Vector32 cross = Vector32.Cross(second - first, third - first);
        double area = cross.Length();
        if (element.IsQuad())
        {
            Vector32 fourth = Mesh.GetVertex(element.GetFourth());
            double partialArea = area;
            cross = Vector32.Cross(third - first, fourth - first);
            area = partialArea + cross.Length();
        }

        return area;
    }

    /// <summary>
    /// Holds one record per element: Elements keeps the element's directed edges and Neighbors
    /// keeps the indices of linked elements.
    /// </summary>
    private sealed class NodeInfo
    {
        public HashSet<Edge> Elements = new HashSet<Edge>();

        public HashSet<int> Neighbors = new HashSet<int>();
    }

    public struct Edge
    {
        private readonly int first;
        private readonly int second;

        public Edge(int first, int second)
        {
            this.first = first;
            this.second = second;
        }

        public int FirstVertex()
        {
            return this.first;
        }

        public int SecondVertex()
        {
            return this.second;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is Edge))
                return false;
            Edge other = (Edge)obj;
            if (FirstVertex() == other.FirstVertex() && SecondVertex() == other.SecondVertex())
                return true;
            // Equality ignores direction, so (2,5) equals (5,2).
            return SecondVertex() == other.FirstVertex() && FirstVertex() == other.SecondVertex();
        }

        public override int GetHashCode()
        {
            int seed = 37;
            int factor = 41 * seed;
            int firstVertex = FirstVertex();
            int firstHash = firstVertex.GetHashCode();
            int secondVertex = SecondVertex();
            // Summing the two hashes keeps the result independent of direction, as Equals
            // requires; (2,5) and (5,2) both give 1517 × 7 = 10619.
            int hash = factor * (firstHash + secondVertex.GetHashCode());
            return hash;
        }
    }
}
