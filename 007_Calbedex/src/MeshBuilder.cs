/*
 * Converts a mesh of triangles and quads into an editable mesh, runs a two-stage remesh on it, and
 * rebuilds an indexed triangle mesh from the result. Build is the only entry point, and the
 * builder instance only carries the settings into Refine. Quads are split into two triangles on
 * input. Output indices come from each vertex object's position in the editable mesh's vertex
 * list.
 */
using System.Collections.Generic;

internal sealed class MeshBuilder
{
    private int iterations;
    private float firstEdgeLength;
    private float secondEdgeLength;
    private bool uniform;
    private bool preserveFeatures;
    private bool projected;
    private bool constrained;

    private MeshBuilder(int iterations, float firstEdgeLength, float secondEdgeLength, bool uniform, bool preserveFeatures)
    {
        this.iterations = iterations;
        this.preserveFeatures = preserveFeatures;
        this.uniform = uniform;
        projected = false;
        constrained = true;
        this.firstEdgeLength = firstEdgeLength;
        this.secondEdgeLength = secondEdgeLength;
    }

    public static TriangleMesh Build(TriangleMesh mesh, int iterations, float firstEdgeLength, float secondEdgeLength, bool uniform, bool preserveFeatures)
    {
        EditableMesh body = ToEditableMesh(mesh);
        new MeshBuilder(iterations, firstEdgeLength, secondEdgeLength, uniform, preserveFeatures).Refine(body);
        return ToTriangleMesh(body);
    }

    private void Refine(EditableMesh body)
    {
        IQualityMetric metric = new DefaultQualityMetric();
        metric.SetTolerance(-0.02f);
        RemeshSettings settings = new RemeshSettings();
        settings.SetPreserveBoundary(false);
        settings.SetMode(uniform ? RemeshMode.Uniform : RemeshMode.Adaptive);
        settings.SetConstraintLevel(!constrained ? 1 : 0);
        settings.SetProjection(projected);
        // The constructor fixes projected to false and constrained to true, so the multiplier here
        // is 1: the angle is 3 with preserveFeatures and 0 without, the constraint level above is
        // 0, and the pass count below is always 1.
        settings.SetFeatureAngle((preserveFeatures ? 3f : 0f) * (projected ? 10 : 1));
        settings.SetRelaxation(1f);
        settings.SetFinalPass(false);
        RemeshOptions options = new RemeshOptions();
        options.SetPassCount(projected ? 2 : 1);
        options.SetIterations(iterations);
        options.SetTargetEdgeLength(firstEdgeLength);
        Remesher remesher = new Remesher(settings, metric, options);
        remesher.Prepare(body);
        remesher.Run(body, false);
        // The settings and options already handed to the Remesher are changed in place, so the
        // second Run, flagged final, uses secondEdgeLength where the first used firstEdgeLength.
        settings.SetFinalPass(true);
        options.SetTargetEdgeLength(secondEdgeLength);
        remesher.Run(body, true);
        remesher.Finish(body);
    }

    private static EditableMesh ToEditableMesh(TriangleMesh mesh)
    {
        EditableMesh body = new EditableMesh();
        foreach (DoubleVector3 position in mesh.GetVertices())
        {
            body.AddVertex(new MeshVertex(position));
        }
        foreach (TriangleMesh.Face face in mesh.GetFaces())
        {
            // Input indices refer to positions in the vertex list built above, which keeps the
            // input order.
            body.AddFace(new MeshFace(body.GetVertices()[face.GetA()], body.GetVertices()[face.GetB()], body.GetVertices()[face.GetC()], 0));
            if (face.IsQuad())
            {
                // A quad A,B,C,D is split along the C–A diagonal into (A,B,C) and (C,D,A), which
                // keeps the same winding.
                body.AddFace(new MeshFace(body.GetVertices()[face.GetC()], body.GetVertices()[face.GetD()], body.GetVertices()[face.GetA()], 0));
            }
        }
        return body;
    }

    private static TriangleMesh ToTriangleMesh(EditableMesh body)
    {
        // Output faces reference vertex objects, so this map recovers each one's list position;
        // Dictionary.Add throws if the same vertex object appears twice in the list.
        Dictionary<MeshVertex, int> indices = new Dictionary<MeshVertex, int>();
        for (int i = 0; i < body.GetVertices().Count; i++)
        {
            indices.Add(body.GetVertices()[i], i);
        }
        TriangleMesh mesh = new TriangleMesh(body.GetVertices().Count, body.GetFaces().Count);
        foreach (MeshVertex vertex in body.GetVertices())
        {
            mesh.AddVertex(vertex.GetPosition());
        }
        foreach (MeshFace face in body.GetFaces())
        {
            int a, b, c;
            // A face with any vertex missing from the list is dropped rather than written with a
            // bad index.
            if (indices.TryGetValue(face.GetVertexA(), out a) && indices.TryGetValue(face.GetVertexB(), out b) && indices.TryGetValue(face.GetVertexC(), out c))
            {
                mesh.AddTriangle(a, b, c);
            }
        }
        return mesh;
    }
}
