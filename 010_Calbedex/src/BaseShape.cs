/*
 * Holds a shape's 2D bounds, scale and translation matrix, and answers culling questions about it.
 * The constructors set Bounds, Scale and Transform. UpdateOutline must run with the current matrix
 * before IsOutsideRegion or IsVisibleIn, because both read the outline box, center and radius that
 * it caches. UpdateOutsideFlag sets the IsOutside flag, which IsVisibleIn checks first.
 */
using System;
using System.Globalization;
using System.Xml.Linq;

internal abstract class BaseShape : IDisposable
{
    public float Scale;
    public BoundingBox2 Bounds;
    private BoundingBox2 outline;
    private Vector33 center;
    private double radius;
    public ResourceHandle Tag;
    public bool IsOutside;

    public abstract void ReleaseResources();

    public Matrix4 Transform = Matrix4.Identity();

    internal BaseShape(XElement transform, bool readScale = true)
    {
        // Both corner points read from the element go through Include, so Bounds is built from the
        // two points and not from a fixed min/max order.
        Bounds = new BoundingBox2();
        Bounds.Include(Point2D.Parse(transform.Attribute(StringResolver.ResolveString(194121779)).Value));
        Bounds.Include(Point2D.Parse(transform.Attribute(StringResolver.ResolveString(194121767)).Value));
        // When readScale is false, Scale keeps its field default of 0.
        if (readScale)
        {
            Scale = float.Parse(transform.Attribute(StringResolver.ResolveString(194122715)).Value, CultureInfo.InvariantCulture);
        }

        // The shape is placed by translating to the minimum corner of Bounds, with z fixed at 0.
        Transform = Matrix4.CreateTranslation(new Vector33(Bounds.MinXY.X, Bounds.MinXY.Y, 0));
    }

    internal BaseShape(Point2D origin, double scale)
    {
        Transform = Matrix4.CreateTranslation(new Vector33(origin.X, origin.Y, 0));
        Scale = (float)scale;
    }

    /// <summary>
    /// Tag is set to null after it is disposed, so a second Dispose call skips it, but
    /// ReleaseResources runs on every call.
    /// </summary>
    public void Dispose()
    {
        Tag?.Dispose();
        Tag = null;
        ReleaseResources();
    }

    /// <summary>
    /// Transforms all four corners of Bounds by the matrix. For example, Bounds (0,0)-(4,3) with an
    /// identity matrix gives center (2,1.5) and radius 2.5, which is half of the longer diagonal.
    /// </summary>
    public void UpdateOutline(Matrix4 matrix)
    {
        outline = new BoundingBox2();
        var first = matrix.TransformPoint(new Vector33(Bounds.MinXY.X, Bounds.MinXY.Y, 0));
        var second = matrix.TransformPoint(new Vector33(Bounds.MaxXY.X, Bounds.MaxXY.Y, 0));
        var third = matrix.TransformPoint(new Vector33(Bounds.MinXY.X, Bounds.MaxXY.Y, 0));
        var fourth = matrix.TransformPoint(new Vector33(Bounds.MaxXY.X, Bounds.MinXY.Y, 0));
        outline.Include(first);
        outline.Include(second);
        outline.Include(third);
        outline.Include(fourth);
        center = (first + second) * 0.5;
        radius = Math.Max((first - second).Length(), (third - fourth).Length()) * 0.5;
    }

    /// <summary>
    /// Returns true as soon as the cached sphere misses the frustum, and only otherwise tests the
    /// outline box. It uses whatever the last UpdateOutline call stored.
    /// </summary>
    public bool IsOutsideRegion(Frustum frustum)
    {
        return (!frustum.IntersectsSphere(center, radius)) ? true : (!frustum.IsVisible(outline));
    }

    /// <summary>
    /// Tests the untransformed Bounds, not the transformed outline.
    /// </summary>
    public void UpdateOutsideFlag(BoundingBox2 region)
    {
        IsOutside = !Bounds.Intersects(region);
    }

    /// <summary>
    /// A shape whose IsOutside flag is already set returns true without any frustum test.
    /// </summary>
    public bool IsVisibleIn(Frustum frustum)
    {
        return (!IsOutside) ? IsOutsideRegion(frustum) : true;
    }
}
