// Stand-in members the scene exporter reads from the host (Autodesk.Navisworks.Api), written for this
// project: searches by category or property display name, first match, typed value readings, and an
// item's bounding box over its own and its descendants' geometry (the stand-in's triangles and points
// in world coordinates through each item's transform).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Autodesk.Navisworks.Api
{
    public static partial class PropertyCategoryNames { public const string Geometry = "Geometry"; }

    public static partial class DataPropertyNames { public const string ItemType = "Type"; }

    public partial class PropertyCategory
    {
        private string displayName;

        public string DisplayName { get => displayName ?? Name; set => displayName = value; }
    }

    public partial class SearchCondition
    {
        private bool byDisplayName;

        /// <summary>Items that have a category of that name.</summary>
        public static SearchCondition HasCategoryByName(string category) => new SearchCondition { category = category };

        public static SearchCondition HasPropertyByDisplayName(string category, string property) => new SearchCondition { category = category, property = property, byDisplayName = true };

        private DataProperty FindByDisplayName(ModelItem item) =>
            item.PropertyCategories.Where(c => c.DisplayName == category).SelectMany(c => c.Properties).FirstOrDefault(p => p.DisplayName == property);
    }

    public partial class Search
    {
        public ModelItem FindFirst(Document doc, bool ignoreHidden) => FindAll(doc, ignoreHidden).FirstOrDefault();
    }

    public class NamedConstant
    {
        public NamedConstant(string displayName) { DisplayName = displayName; }
        public string DisplayName { get; }
        public override string ToString() => DisplayName;
    }

    public partial class VariantData
    {
        public static VariantData FromDisplayString(string value) => new VariantData(value);
        public double ToDouble() => ToAnyDouble();
        public double ToDoubleAngle() => ToAnyDouble();
        public double ToDoubleArea() => ToAnyDouble();
        public double ToDoubleLength() => ToAnyDouble();
        public double ToDoubleVolume() => ToAnyDouble();
        public NamedConstant ToNamedConstant() => value as NamedConstant ?? new NamedConstant(Convert.ToString(value, CultureInfo.InvariantCulture));
        public Point3D ToPoint3D() => (Point3D)value;
    }

    public partial class Vector3D
    {
        public static Vector3D operator *(Vector3D v, double s) => v.Multiply(s);
    }

    public class BoundingBox3D
    {
        public BoundingBox3D(Point3D min, Point3D max) { Min = min; Max = max; }
        public Point3D Min { get; }
        public Point3D Max { get; }
        public Point3D Center => new Point3D((Min.X + Max.X) / 2, (Min.Y + Max.Y) / 2, (Min.Z + Max.Z) / 2);
        public Vector3D Size => new Vector3D(Max.X - Min.X, Max.Y - Min.Y, Max.Z - Min.Z);
    }

    public partial class ModelItem
    {
        public BoundingBox3D BoundingBox() => BoundingBox(true);

        /// <summary>The box of every vertex under the item (an empty item gives a box at the origin).</summary>
        public BoundingBox3D BoundingBox(bool ignoreHidden)
        {
            var points = DescendantsAndSelf.Where(i => i.Geometry != null && !(ignoreHidden && i.IsHidden))
                .SelectMany(i => WorldPoints(i.Geometry)).ToList();
            if (points.Count == 0) return new BoundingBox3D(new Point3D(0, 0, 0), new Point3D(0, 0, 0));
            return new BoundingBox3D(new Point3D(points.Min(p => p[0]), points.Min(p => p[1]), points.Min(p => p[2])),
                new Point3D(points.Max(p => p[0]), points.Max(p => p[1]), points.Max(p => p[2])));
        }

        private static IEnumerable<double[]> WorldPoints(ModelGeometry g)
        {
            Transform3D t = g.ActiveTransform;
            IEnumerable<double[]> local = g.Triangles.SelectMany(c => new[] { 0, 3, 6 }.Select(k => new[] { c[k], c[k + 1], c[k + 2] }))
                .Concat(g.Points.Select(c => new[] { c[0], c[1], c[2] }));
            return local.Select(p => Enumerable.Range(0, 3).Select(j =>
                p[0] * t.Linear.Get(0, j) + p[1] * t.Linear.Get(1, j) + p[2] * t.Linear.Get(2, j) + (j == 0 ? t.Translation.X : j == 1 ? t.Translation.Y : t.Translation.Z)).ToArray());
        }
    }
}
