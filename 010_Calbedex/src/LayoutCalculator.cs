/*
 * Hands a list of vertex lists, a font kind and mesh options to VertexIndexer.IndexVertices and
 * returns its index array as is.
 */
using System.Collections.Generic;

internal sealed class LayoutCalculator
{
    public static int[] ComputeSequence(global::System.Collections.Generic.List<global::System.Collections.Generic.List<global::Vector33>> vertices, global::FontKind fontKind, global::MeshOptions options)
    {
        return global::VertexIndexer.IndexVertices(vertices, fontKind, options);
    }
}
