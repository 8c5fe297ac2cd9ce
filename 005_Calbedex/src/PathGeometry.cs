/*
 * Stores a shape as an ordered list of PathSegment objects; in version 1 XML the first segment
 * takes the outer role and the later segments the inner role. Constructors and the Add methods
 * append segments in order. ContainsPoint combines a bounding-box test from GetCombinedPath with a
 * per-segment parity count. ToXml and FromXml convert between the segments and two XML layouts,
 * outer/inner (version 1) and a flat segment list (version 2); FromXml picks the layout by
 * checking whether the outer element is present.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

internal sealed class PathGeometry
{
    private List<PathSegment> segments = new List<PathSegment>();

    public PathGeometry(List<Point2> points)
    {
        AddPoints(points);
    }

    public PathGeometry(List<Point2[]> rings)
    {
        // Each ring becomes one segment in list order, so the first ring is the one that version 1
        // XML writes as outer.
        foreach (Point2[] ring in rings)
        {
            AddPoints(ring.ToList());
        }
    }

    public PathGeometry(List<PathSegment> pathSegments)
    {
        foreach (PathSegment segment in pathSegments)
        {
            AddSegment(segment);
        }
    }

    public PathGeometry()
    {
    }

    public List<PathSegment> GetSegments()
    {
        // Returns the live list, so changes made to it change this geometry.
        return segments;
    }

    public PathSegment GetFirstSegment()
    {
        bool hasSegments = segments != null && segments.Count > 0;
        if (!hasSegments)
        {
            return null;
        }

        return segments[0];
    }

    public List<PathSegment> GetRemainingSegments()
    {
        bool hasMore = segments != null && segments.Count > 1;
        if (!hasMore)
        {
            return new List<PathSegment>();
        }

        return segments.Skip(1).ToList();
    }

    public BoundingBox GetCombinedPath()
    {
        // The box starts from the first segment and then folds in every segment, the first one
        // included again; an empty list throws ArgumentOutOfRangeException here.
        BoundingBox box = segments[0].gaz();
        foreach (PathSegment segment in segments)
        {
            box.mcc(segment.gaz());
        }

        return box;
    }

    public bool ContainsPoint(Point2 point)
    {
        if (!GetCombinedPath().mch(point))
        {
            return false;
        }

        // Each segment whose gbg returns true flips the result, so an odd count means inside. True
        // for the outer segment and one inner segment gives two flips and a result of false.
        bool inside = false;
        foreach (PathSegment segment in segments)
        {
            if (segment.gbg(point))
            {
                inside = !inside;
            }
        }

        return inside;
    }

    public Point2 GetAveragePoint()
    {
        IEnumerable<Point2> points = segments.Select(segment => segment.gbb());
        // Averages one gbb point per segment, so (0,0) and (4,2) give (2,1); with no segments,
        // Aggregate throws InvalidOperationException.
        return points.Aggregate((first, second) => first + second) / (double)segments.Count;
    }

    public void AddPoints(List<Point2> points)
    {
        segments.Add(new PathSegment(points));
    }

    public void AddSegment(PathSegment segment)
    {
        segments.Add(segment);
    }

    public XElement ToXml(int version)
    {
        if (version == 1)
        {
            return ToOuterInnerXml();
        }

        if (version == 2)
        {
            return ToSegmentListXml();
        }

        // Any version other than 1 or 2 yields null.
        return null;
    }

    public static PathGeometry FromXml(XElement element)
    {
        if (element.Element(ResourceStringCache.GetString(-1250892618)) != null)
        {
            return FromOuterInnerXml(element);
        }

        return FromSegmentListXml(element);
    }

    private XElement ToOuterInnerXml()
    {
        XElement root = new XElement(ResourceStringCache.GetString(-1250892606));
        XElement outer = new XElement(ResourceStringCache.GetString(-1250892618));
        // Needs at least one segment; every segment after the first is written under the inner
        // element.
        outer.Add(segments[0].gbk());
        XElement inner = new XElement(ResourceStringCache.GetString(-1250892585));
        foreach (PathSegment segment in segments.Skip(1))
        {
            inner.Add(segment.gbk());
        }

        root.Add(outer);
        root.Add(inner);
        return root;
    }

    private XElement ToSegmentListXml()
    {
        XElement root = new XElement(ResourceStringCache.GetString(-1250892573));
        foreach (PathSegment segment in segments)
        {
            root.Add(segment.gbk());
        }

        return root;
    }

    private static PathGeometry FromOuterInnerXml(XElement element)
    {
        PathGeometry geometry = new PathGeometry();
        XElement outer = element.Element(ResourceStringCache.GetString(-1250892618));
        XElement inner = element.Element(ResourceStringCache.GetString(-1250892585));
        // Only the first segment under outer is read. If it is absent, the first inner segment
        // becomes the first segment here. A missing inner element throws on Elements.
        XElement outerSegment = outer.Element(ResourceStringCache.GetString(-1250913390));
        if (outerSegment != null)
        {
            geometry.AddSegment(PathSegment.gbm(outerSegment));
        }

        foreach (XElement segmentElement in inner.Elements(ResourceStringCache.GetString(-1250913390)))
        {
            geometry.AddSegment(PathSegment.gbm(segmentElement));
        }

        return geometry;
    }

    private static PathGeometry FromSegmentListXml(XElement element)
    {
        PathGeometry geometry = new PathGeometry();
        foreach (XElement segmentElement in element.Elements(ResourceStringCache.GetString(-1250913390)))
        {
            geometry.AddSegment(PathSegment.gbm(segmentElement));
        }

        return geometry;
    }
}
