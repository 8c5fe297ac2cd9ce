/*
 * Receives primitives from the Navisworks COM geometry callback and turns triangles into a welded,
 * oriented mesh or points into a coloured point list. ReadTransform must run before the vertex
 * callbacks, because Triangle and Point pass every vertex through the local matrix it stores.
 * Triangles are stored in Vertices as flat triples. BuildMesh then calls BuildTriangles, which
 * welds nearby corners through a spatial hash, and it finishes the mesh with Origin and the
 * transform given to SetWorldTransform. BuildMesh sets Vertices to null, so the builder cannot
 * collect more primitives afterwards.
 */
using Autodesk.Navisworks.Api.Interop.ComApi;
using System;
using System.Collections.Generic;

internal sealed class PrimitiveMeshBuilder : InwSimplePrimitivesCB
{
    public TriangleMesh2 MeshBuilder;
    /// <summary>
    /// Incremented once for each triangle edge, welded corners included, that runs from a lower to
    /// a higher vertex index.
    /// </summary>
    public int OrientedCount;
    public double UnitScale;
    /// <summary>
    /// Weld distance: a corner whose own hash cell is empty reuses a vertex in a neighbouring cell
    /// only when that vertex is closer than this.
    /// </summary>
    public double SearchRadius;
    /// <summary>
    /// Multiplies coordinates before truncation, so it is cells per unit. For example, with 100 an
    /// x of 0.237 falls in cell 23.
    /// </summary>
    public double CellSize;
    public bool IsTessellated;
    /// <summary>
    /// When false, BuildTriangles records no edges, so _hasRepeatedEdge stays false.
    /// </summary>
    public bool RequiresEdgeMap;
    /// <summary>
    /// Set by AddEdge when the same directed edge appears twice. It stops further edge recording
    /// and makes BuildMesh duplicate the triangles.
    /// </summary>
    private bool _hasRepeatedEdge;
    public int ElementCount;
    public NavisworksSceneExporter.DisplayUnit PrimitiveKind;
    private Matrix4 _localTransform;
    private Matrix4 _worldTransform;
    /// <summary>
    /// Position of the first welded vertex while it is still zero. All welded positions are stored
    /// relative to it, and BuildMesh translates them back.
    /// </summary>
    public Vector33 Origin = Vector33.Zero();
    public List<Vector33> Vertices = new List<Vector33>();
    public List<Vector33> Colors = new List<Vector33>();

    public PrimitiveMeshBuilder()
    {
        MeshBuilder = new TriangleMesh2();
    }

    public void SetWorldTransform(Matrix4 transform)
    {
        _worldTransform = transform;
    }

    public void BuildMesh()
    {
        BuildTriangles();
        // An empty mesh skips orientation, relaxation and both transforms, leaving the builder's
        // mesh as it is.
        if (MeshBuilder.TriangleCount() > 0)
        {
            MeshBuilder.CountWeightedTriangles();
            var graph = new MeshGraph(MeshBuilder, 1d, false);
            graph.MakeOrientable();
            // A mesh that cannot be oriented or still has open edges keeps the graph's mesh as it
            // is and is later duplicated.
            var isBroken = !graph.IsOrientable() || graph.HasOpenEdges();
            if (!isBroken)
            {
                var merged = new MeshGraph(new TriangleMesh2(), 1d, false);
                foreach (var component in graph.SplitIntoComponents())
                {
                    // Picks a point below each component's bounding sphere. For example, centre
                    // (0,0,5) with radius 2 gives (0,0,2). A non-positive moment about that point
                    // flips all the component's triangles.
                    var below = component.Mesh.GetBounds().GetCenter() -
                        new Vector33(0d, 0d, 1d + component.Mesh.GetBounds().GetRadius());
                    if (component.Mesh.ComputeMoment(below) <= 0d)
                    {
                        component.Mesh.FlipAllTriangles();
                    }
                    merged.MergeFrom(component);
                }
                MeshBuilder = merged.Mesh;
            }
            else
            {
                MeshBuilder = graph.Mesh;
            }
            // The two tolerances are squared distances scaled by UnitScale. With UnitScale 1 they
            // are 0.003² = 9e-6 and 0.00125² ≈ 1.56e-6.
            MeshBuilder = MeshRelaxer.Relax(MeshBuilder, MeshBuilder.CountWeightedTriangles(),
                (float)Math.Pow(0.003 / UnitScale, 2d), (float)Math.Pow(0.00125 / UnitScale, 2d), false, true);
            // Undoes the Origin subtraction made in FindOrAddVertex before the world transform is
            // applied.
            MeshBuilder.Transform(Matrix4.CreateTranslation(Origin));
            if (isBroken || _hasRepeatedEdge)
            {
                MeshBuilder.DuplicateTriangles();
            }
            MeshBuilder.Transform(Matrix4.Copy(_worldTransform));
        }
        // Releases the raw corner list once it has been turned into the mesh.
        Vertices = null;
    }

    public Matrix4 ReadTransform(InwLTransform3f transform)
    {
        // The COM matrix is a 1-based array, hence GetValue(i + 1). The 16 values fill M11..M44
        // row by row and are kept as the local transform for later vertex callbacks.
        var matrix = transform.Matrix as Array;
        _localTransform = Matrix4.Identity();
        var values = new double[16];
        for (int i = 0; i < 16; i++)
        {
            values[i] = (double)matrix.GetValue(i + 1);
        }
        _localTransform.M11 = values[0];
        _localTransform.M12 = values[1];
        _localTransform.M13 = values[2];
        _localTransform.M14 = values[3];
        _localTransform.M21 = values[4];
        _localTransform.M22 = values[5];
        _localTransform.M23 = values[6];
        _localTransform.M24 = values[7];
        _localTransform.M31 = values[8];
        _localTransform.M32 = values[9];
        _localTransform.M33 = values[10];
        _localTransform.M34 = values[11];
        _localTransform.M41 = values[12];
        _localTransform.M42 = values[13];
        _localTransform.M43 = values[14];
        _localTransform.M44 = values[15];
        return _localTransform;
    }

    public void Line(InwSimpleVertex v1, InwSimpleVertex v2)
    {
    }

    public void Point(InwSimpleVertex v1)
    {
        // Ignored unless the builder collects a point cloud. Coordinates and colour come from
        // 1-based COM arrays, and Vertices and Colors grow together so their indexes stay paired.
        if (PrimitiveKind == NavisworksSceneExporter.DisplayUnit.PointCloud)
        {
            var coord = (Array)v1.coord;
            var position = new Vector33((float)coord.GetValue(1), (float)coord.GetValue(2), (float)coord.GetValue(3));
            Vertices.Add(_localTransform.TransformPoint(position));
            var color = (Array)v1.color;
            Colors.Add(new Vector33((float)color.GetValue(1), (float)color.GetValue(2), (float)color.GetValue(3)));
        }
    }

    public void SnapPoint(InwSimpleVertex v1)
    {
    }

    /// <summary>
    /// Returns the mesh index for a corner, welding it to a nearby vertex when possible. On an
    /// empty cell, the 27 surrounding cells are searched for the nearest vertex closer than
    /// SearchRadius; if none is found, a new vertex is added. On a filled cell, that cell's vertex
    /// is the starting candidate whatever its distance, and a nearer neighbour replaces it with no
    /// radius limit.
    /// </summary>
    private int FindOrAddVertex(Dictionary<ulong, VertexEntry> cells, Vector33 position)
    {
        if (Origin == Vector33.Zero())
        {
            Origin = position;
        }
        position -= Origin;
        var key = GetCellKey(position);
        var index = 0;
        VertexEntry entry;
        if (!cells.TryGetValue(key, out entry))
        {
            var best = SearchRadius;
            var found = false;
            for (short dx = -1; dx <= 1; dx++)
            {
                for (short dy = -1; dy <= 1; dy++)
                {
                    for (short dz = -1; dz <= 1; dz++)
                    {
                        var neighbourKey = GetNeighbourKey(position, dx, dy, dz);
                        if (cells.TryGetValue(neighbourKey, out entry) && (entry.Position - position).Length() < best)
                        {
                            best = (entry.Position - position).Length();
                            index = entry.Index;
                            found = true;
                        }
                    }
                }
            }
            if (found)
            {
                return index;
            }
            // Each new vertex fills exactly one cell, so the cell count equals the number of
            // vertices added and matches the index AddVertex gives.
            index = cells.Count;
            // The entry left by the failed lookup is reused; both of its fields are overwritten
            // here.
            entry.Position = position;
            entry.Index = index;
            MeshBuilder.AddVertex(position);
            cells.Add(key, entry);
        }
        else
        {
            index = entry.Index;
            var best = (entry.Position - position).Length();
            for (short dx = -1; dx <= 1; dx++)
            {
                for (short dy = -1; dy <= 1; dy++)
                {
                    for (short dz = -1; dz <= 1; dz++)
                    {
                        var neighbourKey = GetNeighbourKey(position, dx, dy, dz);
                        if (cells.TryGetValue(neighbourKey, out entry) && (entry.Position - position).Length() < best)
                        {
                            best = (entry.Position - position).Length();
                            index = entry.Index;
                        }
                    }
                }
            }
        }
        return index;
    }

    private ulong GetCellKey(Vector33 position)
    {
        return GetNeighbourKey(position, 0, 0, 0);
    }

    /// <summary>
    /// (int) truncates toward zero, so cell 0 spans from minus one to plus one cell width. Each
    /// index keeps its low 20 bits: x in bits 40-59, y in bits 20-39, z in bits 0-19. For example,
    /// x=1, y=2, z=-1 packs to (1&lt;&lt;40)|(2&lt;&lt;20)|0xFFFFF. Indexes beyond 20 bits wrap and
    /// share keys.
    /// </summary>
    private ulong GetNeighbourKey(Vector33 position, short dx, short dy, short dz)
    {
        var x = (int)(position.X * CellSize) + dx;
        var y = (int)(position.Y * CellSize) + dy;
        var z = (int)(position.Z * CellSize) + dz;
        return (ulong)(((long)x << 40 & 0x0FFFFF0000000000L) | ((long)y << 20 & 0xFFFFF00000L) | (z & 0xFFFFFL));
    }

    /// <summary>
    /// Keeps a directed adjacency list. A from→to pair already listed raises _hasRepeatedEdge but
    /// is still appended.
    /// </summary>
    private void AddEdge(Dictionary<int, List<int>> edges, int from, int to)
    {
        if (edges.ContainsKey(from))
        {
            foreach (var existing in edges[from])
            {
                if (existing == to)
                {
                    _hasRepeatedEdge = true;
                }
            }
            edges[from].Add(to);
            return;
        }
        edges.Add(from, new List<int>());
        edges[from].Add(to);
    }

    public void BuildTriangles()
    {
        var edges = new Dictionary<int, List<int>>();
        var cells = new Dictionary<ulong, VertexEntry>();
        // Reads Vertices in triples, so its count must be a multiple of three.
        for (int i = 0; i < Vertices.Count; i += 3)
        {
            var a = FindOrAddVertex(cells, Vertices[i]);
            var b = FindOrAddVertex(cells, Vertices[i + 1]);
            var c = FindOrAddVertex(cells, Vertices[i + 2]);
            // Once a repeated edge is found, later triangles add no edges because the outcome is
            // already decided.
            if (!_hasRepeatedEdge && RequiresEdgeMap)
            {
                AddEdge(edges, a, b);
                AddEdge(edges, b, c);
                AddEdge(edges, c, a);
            }
            if (a < b)
            {
                OrientedCount++;
            }
            if (b < c)
            {
                OrientedCount++;
            }
            if (c < a)
            {
                OrientedCount++;
            }
            // Triangles collapsed by welding still count toward the edge records and OrientedCount
            // but are not added to the mesh.
            if (a != b && a != c && b != c)
            {
                MeshBuilder.AddTriangle(a, b, c);
            }
        }
    }

    public void Triangle(InwSimpleVertex v1, InwSimpleVertex v2, InwSimpleVertex v3)
    {
        // Ignored unless the builder collects a mesh. Each corner is moved by the local matrix and
        // appended, so every three entries form one triangle for BuildTriangles.
        if (PrimitiveKind == NavisworksSceneExporter.DisplayUnit.Mesh)
        {
            var first = v1.coord as Array;
            var second = v2.coord as Array;
            var third = v3.coord as Array;
            Vertices.Add(_localTransform.TransformPoint(
                new Vector33((float)first.GetValue(1), (float)first.GetValue(2), (float)first.GetValue(3))));
            Vertices.Add(_localTransform.TransformPoint(
                new Vector33((float)second.GetValue(1), (float)second.GetValue(2), (float)second.GetValue(3))));
            Vertices.Add(_localTransform.TransformPoint(
                new Vector33((float)third.GetValue(1), (float)third.GetValue(2), (float)third.GetValue(3))));
        }
    }

    /// <summary>
    /// One per hash cell: the welded position relative to Origin and its mesh vertex index.
    /// </summary>
    private struct VertexEntry
    {
        public Vector33 Position;
        public int Index;
    }
}
