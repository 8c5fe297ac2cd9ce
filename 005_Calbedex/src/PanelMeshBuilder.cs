/*
 * Turns an AnimationClip mesh into a GeometryBatch, runs the batch through a two-pass Renderer
 * configured from the builder's options, and converts it back into a new AnimationClip. Conversion
 * in makes one node per vertex and one or two triangles per key, splitting quads along the A–C
 * diagonal. Conversion out rebuilds vertex indices from node order. A builder instance exists only
 * inside CreatePanelMesh, carrying the options into Compute.
 */
using System.Collections.Generic;

internal sealed class PanelMeshBuilder {
    private readonly int hullindex;
    private readonly float eps;
    private readonly float max;
    private readonly bool frontSide;
    private readonly bool outline;
    private readonly bool highQuality;
    private readonly bool filled;

    /// <summary>
    /// highQuality is always false and filled always true here, so Compute uses outline width 3 or
    /// 0, pen weight 1 and fill mode 0.
    /// </summary>
    private PanelMeshBuilder(int hullindex, float epsilon, float max, bool frontSide, bool outline) {
        this.hullindex = hullindex;
        this.outline = outline;
        this.frontSide = frontSide;
        highQuality = false;
        filled = true;
        eps = epsilon;
        this.max = max;
    }

    public static AnimationClip CreatePanelMesh(AnimationClip originaldata, int hullIndex, float epsilon, float max, bool frontSide, bool outline) {
        GeometryBatch convertedData = ConvertData(originaldata);

        PanelMeshBuilder ch = new PanelMeshBuilder(hullIndex, epsilon, max, frontSide, outline);

        ch.Compute(convertedData);

        // The returned clip is built from the same batch that Compute received, so whatever the
        // renderer leaves in it is what comes back.
        return ConvertData(convertedData);
    }

    private void Compute(GeometryBatch src) {
        ITolerance tolerance = new Tolerance();
        tolerance.SetValue(-0.02f);

        RenderSettings settings = new RenderSettings();
        settings.SetCulling(false);
        settings.SetMaterialSide(frontSide ? MaterialSide.Front : MaterialSide.Back);
        // Filled maps to fill mode 0 and unfilled to 1.
        settings.SetFillMode(!filled ? 1 : 0);
        settings.SetHighQuality(highQuality);
        // For example, outline true with highQuality false gives 3 * 1 = 3; high quality would
        // give 30.
        settings.SetOutlineWidth((outline ? 3f : 0f) * (highQuality ? 10 : 1));
        settings.SetOpacity(1f);
        settings.SetSecondPass(false);

        PenSettings pen = new PenSettings();
        pen.SetWeight(highQuality ? 2 : 1);
        pen.SetIndex(hullindex);
        pen.SetWidth(eps);

        Renderer renderer = new Renderer(settings, tolerance, pen);
        renderer.Begin(src);
        renderer.Draw(src, false);

        // Settings and pen are shared with the renderer, so they are changed between the Draw
        // calls: Begin, first pass at width eps, then the second-pass flag and width max, then
        // End.
        settings.SetSecondPass(true);
        pen.SetWidth(max);
        renderer.Draw(src, true);
        renderer.End(src);
    }

    private static GeometryBatch ConvertData(AnimationClip clip) {
        GeometryBatch batch = new GeometryBatch();

        foreach (Vector32 vertex in clip.GetVertices()) {
            batch.AddNode(new SceneNode(vertex));
        }

        foreach (AnimationClip.AnimationKey key in clip.GetKeys()) {
            // Keys index into the node list built above, so an index outside the vertex range
            // throws; a quad adds the second triangle C, D, A sharing the A–C diagonal.
            batch.AddEdge(new SceneEdge(batch.GetNodes()[key.GetA()], batch.GetNodes()[key.GetB()], batch.GetNodes()[key.GetC()], 0));
            if (key.IsQuad()) {
                batch.AddEdge(new SceneEdge(batch.GetNodes()[key.GetC()], batch.GetNodes()[key.GetD()], batch.GetNodes()[key.GetA()], 0));
            }
        }

        return batch;
    }

    private static AnimationClip ConvertData(GeometryBatch batch) {
        // Each node maps to its list position; the same node object appearing twice would make Add
        // throw.
        Dictionary<SceneNode, int> indices = new Dictionary<SceneNode, int>();
        for (int i = 0; i < batch.GetNodes().Count; i++) {
            indices.Add(batch.GetNodes()[i], i);
        }

        AnimationClip clip = new AnimationClip(batch.GetNodes().Count, batch.GetEdges().Count);

        foreach (SceneNode node in batch.GetNodes()) {
            clip.AddVertex(node.GetPosition());
        }

        foreach (SceneEdge edge in batch.GetEdges()) {
            // An edge whose nodes are not all in the batch is dropped instead of throwing.
            if (indices.TryGetValue(edge.GetFirst(), out int first)
                && indices.TryGetValue(edge.GetSecond(), out int second)
                && indices.TryGetValue(edge.GetThird(), out int third)) {
                clip.AddTriangle(first, second, third);
            }
        }

        return clip;
    }
}
