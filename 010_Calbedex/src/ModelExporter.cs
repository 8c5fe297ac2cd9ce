/*
 * Writes mesh geometry as an ASCII text file made of a twelve-line header with three counts, then
 * one line per vertex, then index lines. ExportModel picks one of two loaders by file extension,
 * and both feed draw calls into one list. It transforms every vertex with a combined scale and
 * offset matrix, then rebases each draw call's indices by a running offset so they point into the
 * single shared vertex list. ExportIndex writes a CsgMesh the same way, finding each face vertex's
 * index by its position.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

internal sealed class ModelExporter
{

    /// <summary>
    /// The three counts go into fixed header lines in parameter order, and callers must then write
    /// matching numbers of body lines.
    /// </summary>
    private static void WriteHeader(TextWriter writer, int numberOfVertices, int numberOfTexCoords, int numberOfFaces)
    {
        writer.WriteLine(StringResolver.ResolveString(194202027));
        writer.WriteLine(StringResolver.ResolveString(194201949));
        writer.WriteLine(string.Format(StringResolver.ResolveString(194201924), numberOfVertices));
        writer.WriteLine(StringResolver.ResolveString(194201965));
        writer.WriteLine(StringResolver.ResolveString(194201876));
        writer.WriteLine(StringResolver.ResolveString(194201859));
        writer.WriteLine(string.Format(StringResolver.ResolveString(194201898), numberOfTexCoords));
        writer.WriteLine(StringResolver.ResolveString(194201809));
        writer.WriteLine(string.Format(StringResolver.ResolveString(194201828), numberOfFaces));
        writer.WriteLine(StringResolver.ResolveString(194201747));
        writer.WriteLine(StringResolver.ResolveString(194201782));
        writer.WriteLine(StringResolver.ResolveString(194201689));
    }


    public static void ExportModel(string originalFilePath, string newGeometryFilePath, Vector33 terrainOffset, double scaleFactor)
    {
        var geometriesFromNwc = new List<ModelXmlCodec.DrawCall>();
        var fileExtension = Path.GetExtension(originalFilePath);
        // The extension is lowercased before the comparison, so a differently cased extension
        // picks the same loader.
        if (fileExtension.ToLower() == StringResolver.ResolveString(194201674))
        {
            GeometryCodec.LoadArchiveEntries(originalFilePath, Transform.Identity(), p => geometriesFromNwc.Add(p));
        }
        else
        {
            ModelXmlCodec.LoadMeshes(originalFilePath, Transform.Identity(), p => geometriesFromNwc.Add(p));
        }

        // Scale and terrain offset are combined once, so each vertex needs only a single OfPoint
        // call.
        var transform = Matrix4.GetScaleMatrix(scaleFactor) * Matrix4.GetTranslationMatrix(terrainOffset);
        using (TextWriter vertWriter = new StreamWriter(new FileStream(newGeometryFilePath, FileMode.Create, FileAccess.ReadWrite), Encoding.ASCII))
        {
            // Draw calls with neither triangle indices nor ranges add no vertices, and both later
            // loops apply the same filter, so the header count matches the lines written. For
            // example, 4 positions with 6 indices count as 4 vertices and 2 triangles.
            var numberOfVertices = geometriesFromNwc.Sum(p => p.TriangleIndices != null || p.Ranges != null ? p.Positions.Length : 0);
            var numberOfTriangles = geometriesFromNwc.Sum(p => p.TriangleIndices?.Length / 3 ?? 0);
            // Ranges are index pairs, and integer division drops a trailing odd element, just as
            // the write loop below skips it.
            var numberOfRanges = geometriesFromNwc.Sum(p => p.Ranges?.Length / 2 ?? 0);
            WriteHeader(vertWriter, numberOfVertices, numberOfTriangles, numberOfRanges);

            foreach (var geometry in geometriesFromNwc)
            {
                if (geometry.TriangleIndices != null || geometry.Ranges != null)
                {
                    foreach (var signPoint in geometry.Positions)
                    {
                        Vector33 point = transform.OfPoint(signPoint.ToXYZ());
                        vertWriter.WriteLine(point.FormatAsCoordinate(StringResolver.ResolveString(194164870)));
                    }
                }
            }

            // Running count of vertices already written. If the first draw call has 4 positions,
            // the second call's index 0 is written as 4.
            var faceOffset = 0;
            foreach (var geometry in geometriesFromNwc)
            {
                if (geometry.TriangleIndices != null || geometry.Ranges != null)
                {

                    if (geometry.TriangleIndices != null)
                    {
                        // The `i + 2` bound ignores a trailing incomplete triple, consistent with
                        // the `Length / 3` header count.
                        for (var i = 0; i + 2 < geometry.TriangleIndices.Length; i += 3)
                        {
                            vertWriter.WriteLine(string.Format(StringResolver.ResolveString(194201725), geometry.TriangleIndices[i] + faceOffset, geometry.TriangleIndices[i + 1] + faceOffset, geometry.TriangleIndices[i + 2] + faceOffset));
                        }
                    }

                    if (geometry.Ranges != null)
                    {
                        for (var i = 0; i + 1 < geometry.Ranges.Length; i += 2)
                        {
                            vertWriter.WriteLine(string.Format(StringResolver.ResolveString(194166297), geometry.Ranges[i] + faceOffset, geometry.Ranges[i + 1] + faceOffset));
                        }
                    }


                    // The offset advances only for draw calls whose vertices were actually written
                    // above, keeping indices aligned with the vertex lines.
                    faceOffset += geometry.Positions.Length;
                }


            }

            vertWriter.Close();


        }
    }


    public static void ExportIndex(CsgMesh mesh, string destinationPath)
    {
        // Maps each position to its index. With duplicate positions the last index wins. A face
        // vertex whose position is missing makes the lookup below throw KeyNotFoundException.
        var vertexMap = new Dictionary<Vector33, int>();
        for (int i = 0; i < mesh.vertices.Count; i++)
        {
            vertexMap[mesh.vertices[i].Position] = i;
        }

        using (TextWriter writer = new StreamWriter(new FileStream(destinationPath, FileMode.Create, FileAccess.ReadWrite), Encoding.ASCII))
        {
            // The third header count is zero because a CsgMesh writes no index-pair lines.
            WriteHeader(writer, mesh.vertices.Count, mesh.faces.Count, 0);

            // The decimal separator is set explicitly rather than taken from the current culture,
            // so the output does not vary by machine locale.
            var nf = new NumberFormatInfo { NumberDecimalSeparator = StringResolver.ResolveString(194123022) };

            foreach (var vertex in mesh.vertices)
            {
                Vector33 xyz = vertex.Position;
                writer.WriteLine(xyz.X.ToString(nf) + StringResolver.ResolveString(194124230) + xyz.Y.ToString(nf) + StringResolver.ResolveString(194124230) + xyz.Z.ToString(nf));
            }
            foreach (var face in mesh.faces)
            {
                // Each face line starts with its vertex count, followed by one formatted index per
                // vertex.
                writer.Write(face.Vertices.Count);
                foreach (var faceVertex in face.Vertices)
                {
                    writer.Write(string.Format(StringResolver.ResolveString(194201705), vertexMap[faceVertex.Position]));
                }
                writer.WriteLine();
            }
            writer.Close();
        }
    }
}
