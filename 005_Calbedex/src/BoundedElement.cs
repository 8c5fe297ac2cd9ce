/*
 * Holds an element's planar outline, height and placement transform, and tests it against a view
 * frustum. Construction fills outline (from XML) and transform. ApplyTransform then caches corner
 * bounds, a center and a radius in the given coordinate system, and IsOutsideView reads those
 * cached values, so ApplyTransform must run before any frustum test. UpdateVisibility sets
 * isHidden from the outline alone, and IsVisibleIn checks isHidden before it consults the frustum.
 */
using System;
using System.Globalization;
using System.Xml.Linq;

internal abstract class BoundedElement : IDisposable
{
    public float height;

    public BoundingBox outline;

    private BoundingBox2 localBoundingMinMaxPoint;

    private Vector32 localBoundingBoxCenter;

    private double localBoundingBoxMinSpanRadius;

    public aeg resource;

    public bool isHidden;

    public abstract void OnDispose();

    public Matrix42 transform = Matrix42.dzc();

    internal BoundedElement(XElement element, bool readHeight = true)
    {
        outline = new BoundingBox();
        outline.mcc(Point2.rrf(element.Attribute(ResourceStringCache.GetString(-1250841883)).Value));
        outline.mcc(Point2.rrf(element.Attribute(ResourceStringCache.GetString(-1250841871)).Value));
        if (readHeight)
        {
            // InvariantCulture keeps the decimal point fixed whatever the machine locale is; a
            // missing attribute throws on .Value.
            height = float.Parse(element.Attribute(ResourceStringCache.GetString(-1250842355)).Value, CultureInfo.InvariantCulture);
        }

        transform = Matrix42.dzq(new Vector32(outline.mbt.X, outline.mbt.Y, 0.0d));
    }

    /// <summary>
    /// This constructor leaves outline null, so outline must be assigned before ApplyTransform or
    /// UpdateVisibility is called.
    /// </summary>
    internal BoundedElement(Point2 origin, double elementHeight)
    {
        transform = Matrix42.dzq(new Vector32(origin.X, origin.Y, 0.0d));
        height = (float)elementHeight;
    }

    public void Dispose()
    {
        // Nulling resource keeps a second Dispose from disposing it again, while OnDispose still
        // runs on every call.
        resource?.Dispose();
        resource = null;
        OnDispose();
    }

    public void ApplyTransform(Matrix42 modelCoordinateSystem)
    {
        localBoundingMinMaxPoint = new BoundingBox2();

        // pt1 to pt4 are the rectangle's four corners, built from the X and Y values of
        // outline.mbt and outline.mbu; pt1–pt2 and pt3–pt4 are its two diagonals.
        var pt1 = modelCoordinateSystem.dzr(new Vector32(outline.mbt.X, outline.mbt.Y, 0.0d));
        var pt2 = modelCoordinateSystem.dzr(new Vector32(outline.mbu.X, outline.mbu.Y, 0.0d));

        var pt3 = modelCoordinateSystem.dzr(new Vector32(outline.mbt.X, outline.mbu.Y, 0.0d));
        var pt4 = modelCoordinateSystem.dzr(new Vector32(outline.mbu.X, outline.mbt.Y, 0.0d));

        localBoundingMinMaxPoint.rki(pt1);
        localBoundingMinMaxPoint.rki(pt2);
        localBoundingMinMaxPoint.rki(pt3);
        localBoundingMinMaxPoint.rki(pt4);

        localBoundingBoxCenter = (pt1 + pt2) * 0.5d;

        var distance1 = (pt1 - pt2).ihy();
        var distance2 = (pt3 - pt4).ihy();

        // The radius is half the larger diagonal measure, so diagonals of 10 and 8 give 5.
        localBoundingBoxMinSpanRadius = Math.Max(distance1, distance2) * 0.5d;
    }

    public bool IsOutsideView(Frustum frustum)
    {
        if (!frustum.oms(localBoundingBoxCenter, localBoundingBoxMinSpanRadius))
        {
            return true;
        }

        return !frustum.omu(localBoundingMinMaxPoint);
    }

    public void UpdateVisibility(BoundingBox box)
    {
        isHidden = !outline.mce(box);
    }

    public bool IsVisibleIn(Frustum frustum)
    {
        if (isHidden)
        {
            return true;
        }

        return IsOutsideView(frustum);
    }
}
