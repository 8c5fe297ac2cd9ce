/*
 * Writes mesh data as ASCII text: a header of resource lines with the vertex, face and edge counts
 * filled in, then one line per vertex and one per face or edge. ExportGeometry loads meshes
 * through one of two archive loaders, applies a combined scale and translation to each position,
 * and shifts each mesh's indices so they point into a single global vertex list. ExportTopology
 * writes a RealityMesh's points and polygons, turning each corner back into a point number through
 * a location lookup. Both overwrite the output file.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

internal sealed class ModelExporter
{
  /// <summary>
  /// Three header lines are format strings that receive the counts, and those counts must match the
  /// vertex, face and edge lines written afterwards.
  /// </summary>
  private static void WriteHeader(System.IO.TextWriter writer, int vertexCount, int triangleCount, int edgeCount) {
    writer.WriteLine(ResourceStringCache.GetString(-1250888835));
    writer.WriteLine(ResourceStringCache.GetString(-1250888821));
    writer.WriteLine(string.Format(ResourceStringCache.GetString(-1250888814), vertexCount));
    writer.WriteLine(ResourceStringCache.GetString(-1250888773));
    writer.WriteLine(ResourceStringCache.GetString(-1250888766));
    writer.WriteLine(ResourceStringCache.GetString(-1250888747));
    writer.WriteLine(string.Format(ResourceStringCache.GetString(-1250888708), triangleCount));
    writer.WriteLine(ResourceStringCache.GetString(-1250889209));
    writer.WriteLine(string.Format(ResourceStringCache.GetString(-1250889166), edgeCount));
    writer.WriteLine(ResourceStringCache.GetString(-1250889147));
    writer.WriteLine(ResourceStringCache.GetString(-1250889120));
    writer.WriteLine(ResourceStringCache.GetString(-1250889073));
  }

  public static void ExportGeometry(string path, string outputPath, Vector32 offset, double scale) {
    // An extension matching the cached string in any letter case selects the compact loader; every
    // other extension goes to the standard loader.
    var isCompact = Path.GetExtension(path).ToLower() == ResourceStringCache.GetString(-1250889060);
    var list = new List<ModelArchive.MeshCallbackArgs>();

    // Both loaders report meshes through this callback, which collects them so that all counts can
    // be summed before anything is written.
    Action<ModelArchive.MeshCallbackArgs> func = delegate (ModelArchive.MeshCallbackArgs mesh) { list.Add(mesh); };
    if (isCompact) {
      CompactModelArchive.LoadMeshes(path, Matrix4.GetIdentity(), func);
    } else {
      ModelArchive.LoadMeshes(path, Matrix4.GetIdentity(), func);
    }

    var transform = Matrix42.CreateScale(scale) * Matrix42.CreateTranslation(offset);
    using (var writer = new StreamWriter(new FileStream(outputPath, FileMode.Create, FileAccess.ReadWrite), Encoding.ASCII)) {
      // Vertices are counted only for meshes that have triangles or edge pairs; triangles are
      // index triples and edges are index pairs, so e.g. 9 triangle indices give 3 faces.
      var num = list.Sum((ModelArchive.MeshCallbackArgs mesh) => (mesh.Triangles == null && mesh.PermutationIndices == null) ? 0 : mesh.Positions.Length);
      var num2 = list.Sum((ModelArchive.MeshCallbackArgs mesh) => (mesh.Triangles == null) ? 0 : mesh.Triangles.Length / 3);
      var num3 = list.Sum((ModelArchive.MeshCallbackArgs mesh) => (mesh.PermutationIndices == null) ? 0 : mesh.PermutationIndices.Length / 2);
      WriteHeader(writer, num, num2, num3);

      foreach (ModelArchive.MeshCallbackArgs current in list) {
        if (current.Triangles != null || current.PermutationIndices != null) {
          foreach (Vector3F position in current.Positions) {
            Vector32 value = transform.Transform(position.ToVector32());
            writer.WriteLine(value.Format(ResourceStringCache.GetString(-1250885040)));
          }
        }
      }

      // Running vertex offset: each mesh's local indices are shifted by the vertices written
      // before it, so after a 4-vertex mesh the next mesh's index 0 becomes 4.
      var num4 = 0;
      foreach (ModelArchive.MeshCallbackArgs current2 in list) {
        if (current2.Triangles != null || current2.PermutationIndices != null) {
          if (current2.Triangles != null) {
            // The bound i + 2 < Length drops any incomplete trailing triple, which agrees with the
            // Length / 3 face count in the header.
            for (var i = 0; i + 2 < current2.Triangles.Length; i += 3) {
              writer.WriteLine(string.Format(ResourceStringCache.GetString(-1250889045), current2.Triangles[i] + num4, current2.Triangles[i + 1] + num4, current2.Triangles[i + 2] + num4));
            }
          }

          if (current2.PermutationIndices != null) {
            for (var j = 0; j + 1 < current2.PermutationIndices.Length; j += 2) {
              writer.WriteLine(string.Format(ResourceStringCache.GetString(-1250884401), current2.PermutationIndices[j] + num4, current2.PermutationIndices[j + 1] + num4));
            }
          }

          num4 += current2.Positions.Length;
        }
      }

      writer.Close();
    }
  }

  public static void ExportTopology(RealityMesh reality, string outputPath) {
    // Maps each location to its list position; when two points share a location the later index
    // wins.
    var dictionary = new Dictionary<Vector32, int>();
    for (var i = 0; i < reality.RealPoints.Count; i++) {
      dictionary[reality.RealPoints[i].location] = i;
    }

    using (var writer = new StreamWriter(new FileStream(outputPath, FileMode.Create, FileAccess.ReadWrite), Encoding.ASCII)) {
      WriteHeader(writer, reality.RealPoints.Count, reality.RealTriangles.Count, 0);
      // A new NumberFormatInfo starts from invariant defaults, and only its decimal separator is
      // replaced with a cached string, so the output does not follow the current culture.
      var invariantCulture = new NumberFormatInfo {
        NumberDecimalSeparator = ResourceStringCache.GetString(-1250840616)
      };

      foreach (RealityMesh.RealPoint current in reality.RealPoints) {
        var location = current.location;
        writer.WriteLine(string.Concat(new string[] {
          location.X.ToString(invariantCulture),
          " ",
          location.Y.ToString(invariantCulture),
          " ",
          location.Z.ToString(invariantCulture)
        }));
      }

      foreach (RealityMesh.RealTriangle current2 in reality.RealTriangles) {
        // Each face line is its corner count followed by each corner's point number; a corner
        // whose location is not in the dictionary throws KeyNotFoundException.
        writer.Write(current2.RealPoints.Count);
        foreach (RealityMesh.RealPoint current3 in current2.RealPoints) {
          writer.Write(string.Format(ResourceStringCache.GetString(-1250889025), dictionary[current3.location]));
        }

        writer.WriteLine();
      }

      writer.Close();
    }
  }
}
