// Stand-in for the host's item geometry (Autodesk.Navisworks.Api ModelGeometry, Transform3D) and the
// COM interop callbacks that hand out its primitives (Interop.ComApi: InwOaPath, InwOaFragment3,
// InwSimplePrimitivesCB, InwSimpleVertex, InwLTransform3f), written for this project. An item's
// geometry is the triangles and points the stand-in host read from its model file; one fragment per
// item gives them to the callback, coordinates in 1-based float arrays as the COM API hands them.
using System;
using System.Collections.Generic;

namespace Autodesk.Navisworks.Api
{
    [Flags]
    public enum PrimitiveTypes { None = 0, Triangles = 1, Lines = 2, Points = 4, SnapPoints = 8, Text = 16, Solid = 32 }

    public class Matrix3
    {
        private readonly double[,] m = { { 1, 0, 0 }, { 0, 1, 0 }, { 0, 0, 1 } };
        public double Get(int row, int column) => m[row, column];
        public void Set(int row, int column, double value) => m[row, column] = value;
        public double Determinant() =>
            m[0, 0] * (m[1, 1] * m[2, 2] - m[1, 2] * m[2, 1]) - m[0, 1] * (m[1, 0] * m[2, 2] - m[1, 2] * m[2, 0]) + m[0, 2] * (m[1, 0] * m[2, 1] - m[1, 1] * m[2, 0]);
    }

    public class Transform3D
    {
        public Matrix3 Linear { get; } = new Matrix3();
        public Vector3D Translation { get; set; } = new Vector3D(0, 0, 0);
    }

    public class ModelGeometry
    {
        /// <summary>Triangles as nine coordinates each (x1 y1 z1 x2 ... z3), in item space.</summary>
        public List<double[]> Triangles { get; } = new List<double[]>();
        /// <summary>Points as x y z, with an optional colour r g b (0..1).</summary>
        public List<double[]> Points { get; } = new List<double[]>();
        public Color ActiveColor { get; set; } = new Color(0.5, 0.5, 0.5);
        public double ActiveTransparency { get; set; }
        public bool IsSolid { get; set; } = true;
        public Transform3D ActiveTransform { get; set; } = new Transform3D();
        public PrimitiveTypes PrimitiveTypes => Points.Count > 0 && Triangles.Count == 0 ? PrimitiveTypes.Points : (Triangles.Count > 0 ? PrimitiveTypes.Triangles : PrimitiveTypes.None);
        public int PrimitiveCount => Triangles.Count + Points.Count;
    }

    public partial class ModelItem
    {
        public ModelGeometry Geometry { get; set; }
        public bool HasGeometry => Geometry != null;
        public bool HasModel => Model != null;
        /// <summary>Items with the same hash share their geometry; by default each item is its own.</summary>
        public int InstanceHashCode { get; set; }
    }
}

namespace Autodesk.Navisworks.Api.Interop.ComApi
{
    [Flags]
    public enum nwEVertexProperty { eNONE = 0, eNORMAL = 1, eCOLOR = 2, eTEX_COORD = 4 }

    public interface InwSimplePrimitivesCB
    {
        void Triangle(InwSimpleVertex v1, InwSimpleVertex v2, InwSimpleVertex v3);
        void Line(InwSimpleVertex v1, InwSimpleVertex v2);
        void Point(InwSimpleVertex v1);
        void SnapPoint(InwSimpleVertex v1);
    }

    public class InwSimpleVertex
    {
        public object coord { get; set; }
        public object color { get; set; }
        public object normal { get; set; }

        internal static Array OneBased(params float[] values)
        {
            Array a = Array.CreateInstance(typeof(float), new[] { values.Length }, new[] { 1 });
            for (int i = 0; i < values.Length; i++) a.SetValue(values[i], i + 1);
            return a;
        }
    }

    public class InwLTransform3f
    {
        /// <summary>Sixteen doubles, row by row, 1-based.</summary>
        public object Matrix { get; set; }
    }

    public class InwOaPath
    {
        internal ModelItem Item;
        /// <summary>The item's index path from its model's root (1-based array of int).</summary>
        public object ArrayData
        {
            get
            {
                var path = new List<int>();
                for (ModelItem i = Item; i?.Parent != null; i = i.Parent) path.Insert(0, i.Parent.Children.IndexOf(i));
                Array a = Array.CreateInstance(typeof(int), new[] { path.Count + 1 }, new[] { 1 });
                for (int k = 0; k < path.Count; k++) a.SetValue(path[k], k + 1);
                a.SetValue(0, path.Count + 1);
                return a;
            }
        }

        public IEnumerable<InwOaFragment3> Fragments()
        {
            if (Item?.Geometry != null) yield return new InwOaFragment3 { path = this };
        }
    }

    public class InwOaFragment3
    {
        public InwOaPath path { get; set; }
        public int VertexProps => path.Item.Geometry.Points.Exists(p => p.Length >= 6) ? (int)nwEVertexProperty.eCOLOR : 0;

        public InwLTransform3f GetLocalToWorldMatrix()
        {
            Array m = Array.CreateInstance(typeof(double), new[] { 16 }, new[] { 1 });
            for (int i = 0; i < 16; i++) m.SetValue(i % 5 == 0 ? 1.0 : 0.0, i + 1);
            return new InwLTransform3f { Matrix = m };
        }

        public void GenerateSimplePrimitives(nwEVertexProperty properties, InwSimplePrimitivesCB callback)
        {
            ModelGeometry g = path.Item.Geometry;
            foreach (double[] t in g.Triangles)
                callback.Triangle(Vertex(t, 0, null), Vertex(t, 3, null), Vertex(t, 6, null));
            foreach (double[] p in g.Points)
                callback.Point(Vertex(p, 0, p.Length >= 6 ? new[] { (float)p[3], (float)p[4], (float)p[5], 1f } : null));
        }

        private static InwSimpleVertex Vertex(double[] c, int at, float[] color) => new InwSimpleVertex
        {
            coord = InwSimpleVertex.OneBased((float)c[at], (float)c[at + 1], (float)c[at + 2]),
            color = InwSimpleVertex.OneBased(color ?? new[] { 0f, 0f, 0f, 1f }),
            normal = InwSimpleVertex.OneBased(0f, 0f, 1f),
        };
    }
}

namespace Autodesk.Navisworks.Api.ComApi
{
    public static partial class ComApiBridge
    {
        public static Interop.ComApi.InwOaPath ToInwOaPath(ModelItem item) => new Interop.ComApi.InwOaPath { Item = item };
    }
}
