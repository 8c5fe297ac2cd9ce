// Stand-in for the host's camera, view and selection (Autodesk.Navisworks.Api), written for this
// project: plain in-memory values the project's code reads and writes. Rotations are quaternions
// (A, B, C vector part, D scalar); the camera looks along its -Z axis with +Y up.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Autodesk.Navisworks.Api
{
    public class Point3D
    {
        public Point3D(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; } public double Y { get; } public double Z { get; }
        public Vector3D ToVector3D() => new Vector3D(X, Y, Z);
    }

    public partial class Vector3D
    {
        public Vector3D(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; } public double Y { get; } public double Z { get; }
        public double Length => Math.Sqrt(X * X + Y * Y + Z * Z);
        public Vector3D Normalize() { var l = Length; return l == 0 ? this : new Vector3D(X / l, Y / l, Z / l); }
        public Vector3D Multiply(double s) => new Vector3D(X * s, Y * s, Z * s);
        public Vector3D Cross(Vector3D o) => new Vector3D(Y * o.Z - Z * o.Y, Z * o.X - X * o.Z, X * o.Y - Y * o.X);
    }

    public class Rotation3D
    {
        public Rotation3D(double a, double b, double c, double d) { A = a; B = b; C = c; D = d; }
        public double A { get; private set; } public double B { get; private set; } public double C { get; private set; } public double D { get; private set; }
        public Rotation3D Invert() => new Rotation3D(-A, -B, -C, D);
        public Rotation3D Normalize() { var l = Math.Sqrt(A * A + B * B + C * C + D * D); if (l > 0) { A /= l; B /= l; C /= l; D /= l; } return this; }

        /// <summary>The rotation that turns the camera axes onto right, up and back (-direction).</summary>
        internal static Rotation3D FromAxes(Vector3D x, Vector3D y, Vector3D z)
        {
            double t = x.X + y.Y + z.Z, s;
            if (t > 0) { s = Math.Sqrt(t + 1) * 2; return new Rotation3D((y.Z - z.Y) / s, (z.X - x.Z) / s, (x.Y - y.X) / s, s / 4).Normalize(); }
            if (x.X > y.Y && x.X > z.Z) { s = Math.Sqrt(1 + x.X - y.Y - z.Z) * 2; return new Rotation3D(s / 4, (y.X + x.Y) / s, (z.X + x.Z) / s, (y.Z - z.Y) / s).Normalize(); }
            if (y.Y > z.Z) { s = Math.Sqrt(1 + y.Y - x.X - z.Z) * 2; return new Rotation3D((y.X + x.Y) / s, s / 4, (z.Y + y.Z) / s, (z.X - x.Z) / s).Normalize(); }
            s = Math.Sqrt(1 + z.Z - x.X - y.Y) * 2; return new Rotation3D((z.X + x.Z) / s, (z.Y + y.Z) / s, s / 4, (x.Y - y.X) / s).Normalize();
        }

        internal Vector3D Rotate(Vector3D v)
        {
            var u = new Vector3D(A, B, C); var t = u.Cross(v); t = new Vector3D(2 * t.X, 2 * t.Y, 2 * t.Z); var w = u.Cross(t);
            return new Vector3D(v.X + D * t.X + w.X, v.Y + D * t.Y + w.Y, v.Z + D * t.Z + w.Z);
        }
    }

    public enum ViewpointProjection { Perspective, Orthographic }

    public class Viewpoint : IDisposable
    {
        public Point3D Position { get; set; } = new Point3D(0, 0, 0);
        public Rotation3D Rotation { get; set; } = new Rotation3D(0, 0, 0, 1);
        public ViewpointProjection Projection { get; set; }
        public double AspectRatio { get; set; } = 1;
        public double FocalDistance { get; set; }
        public bool HasFocalDistance => FocalDistance > 0;
        public double VerticalExtentAtFocalDistance { get; set; }
        public double HeightField { get; set; }

        public Viewpoint CreateCopy() => (Viewpoint)MemberwiseClone();
        public void Dispose() { }

        /// <summary>Turns the camera to look along direction, keeping its up vector as far as it can.</summary>
        public void AlignDirection(Vector3D direction) => Align(direction.Normalize(), Rotation.Rotate(new Vector3D(0, 1, 0)));
        public void AlignUp(Vector3D up) => Align(Rotation.Rotate(new Vector3D(0, 0, -1)), up.Normalize());

        private void Align(Vector3D dir, Vector3D up)
        {
            var right = dir.Cross(up).Normalize();
            if (right.Length == 0) return;
            var trueUp = right.Cross(dir).Normalize();
            Rotation = Rotation3D.FromAxes(right, trueUp, new Vector3D(-dir.X, -dir.Y, -dir.Z));
        }
    }

    /// <summary>The document's current camera; Value is the live viewpoint.</summary>
    public class DocumentCurrentViewpoint
    {
        public Viewpoint Value { get; private set; } = new Viewpoint();
        public Viewpoint CreateCopy() => Value.CreateCopy();
        public void CopyFrom(Viewpoint v) { Value = v.CreateCopy(); Changed?.Invoke(this, EventArgs.Empty); }
        public event EventHandler<EventArgs> Changed;
    }

    public class DocumentCurrentSelection
    {
        public ModelItemCollection SelectedItems { get; } = new ModelItemCollection();
        public void Clear() { SelectedItems.Clear(); Changed?.Invoke(this, EventArgs.Empty); }
        public void CopyFrom(IEnumerable<ModelItem> items) { SelectedItems.CopyFrom(items); Changed?.Invoke(this, EventArgs.Empty); }
        public event EventHandler<EventArgs> Changed;
    }

    public enum ImageGenerationStyle { Scene, ScenePlusOverlay }

    /// <summary>The active view: its size, its sectioning (kept as the host's JSON text) and a picture.</summary>
    public class View
    {
        private readonly Document document;
        internal View(Document document) { this.document = document; }
        public int Width { get; set; } = 400;
        public int Height { get; set; } = 300;
        public string ClippingPlanes { get; set; } = "{\"Type\":\"ClipPlaneSet\",\"Version\":1,\"Enabled\":false}";
        public string GetClippingPlanes() => ClippingPlanes;
        /// <summary>
        /// Stores any text and returns true; the host returns false for planes it cannot read.
        /// </summary>
        public bool TrySetClippingPlanes(string json) { ClippingPlanes = json; return true; }
        public Viewpoint CreateViewpointCopy() => document.CurrentViewpoint.CreateCopy();
        /// <summary>
        /// change is ignored: the copy is immediate, where the host animates for Animated.
        /// </summary>
        public void CopyViewpointFrom(Viewpoint v, ViewChange change) => document.CurrentViewpoint.CopyFrom(v);
        /// <summary>
        /// A blank picture; the host renders the scene. style and antiAlias are ignored.
        /// </summary>
        public Bitmap GenerateImage(ImageGenerationStyle style, int width, int height, bool antiAlias) => new Bitmap(Math.Max(width, 1), Math.Max(height, 1));
    }

    public enum ViewChange { JumpCut, Animated }
    public enum SheetType { Unknown, View, Sheet }
    public class SheetInfo { public SheetType SheetType { get; set; } = SheetType.View; }


    public partial class Progress
    {
        public bool IsCanceled { get; set; }
        public double Fraction { get; private set; }
        public bool Update(double fraction) { Fraction = fraction; return !IsCanceled; }
    }
}
