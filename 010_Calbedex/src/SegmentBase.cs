/*
 * Abstract base for elements that compute their own 2D bounds and read from and write to XML.
 * Subclasses report bounds through FillState, which BindState caches in cachedState and merges
 * into a caller's box. TypeNames maps each concrete type to an element name. FromXml goes back
 * from an element's name to the matching type's factory. JoinValues, JoinEntries and IndentString
 * build the separated text that serialization uses.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Linq;

internal abstract class SegmentBase
{
    /// <summary>
    /// Computed at most once by BindState; ClearState forces a recompute, and SetState supplies a
    /// box directly.
    /// </summary>
    private protected BoundingBox2 cachedState;
    public int depth;
    public int index;
    public uint? sourceOffset;

    public abstract void VisitChild(Point2D p0);
    public abstract void VisitNumber(double p0);
    public abstract void VisitNumberWithChild(double p0, Point2D p1);
    public abstract void FillState(BoundingBox2 p0);
    public abstract void CollectPoints(ref List<Point2D> points, ref List<int> indices, BoundingBox2 bounds);
    public abstract XElement ToXml(bool full, int precision);
    public abstract bool IsEmpty();

    /// <summary>
    /// The keys here must match the name checks in FromXml, which resolve the same ids; a new type
    /// needs an entry in both places for names and parsing to stay in sync.
    /// </summary>
    public static readonly Dictionary<Type, string> TypeNames = new Dictionary<Type, string>
    {
        { typeof(ArcSegment), StringResolver.ResolveString(194193467) },
        { typeof(ArcData), StringResolver.ResolveString(194193453) },
        { typeof(ComplexValue), StringResolver.ResolveString(194194399) },
        { typeof(LineSegment), StringResolver.ResolveString(194194382) },
        { typeof(CurveSegment), StringResolver.ResolveString(194194369) },
        { typeof(CompositeNode), StringResolver.ResolveString(194194423) },
        { typeof(FilterCriteria), StringResolver.ResolveString(194193334) },
        { typeof(TextLabel), StringResolver.ResolveString(194194406) },
        { typeof(PolygonSegment), StringResolver.ResolveString(194122637) },
        { typeof(FillSegment), StringResolver.ResolveString(194193706) },
        { typeof(BezierSegment), StringResolver.ResolveString(194194329) },
        { typeof(SplineSegment), StringResolver.ResolveString(194194315) },
        { typeof(CompositeNode3), StringResolver.ResolveString(194194359) }
    };

    public void BindState(BoundingBox2 bounds)
    {
        // Later calls reuse the cache, so changed geometry is not seen until ClearState runs.
        if (cachedState == null)
        {
            cachedState = new BoundingBox2();
            FillState(cachedState);
        }
        bounds.Union(cachedState);
    }

    public void SetState(BoundingBox2 state)
    {
        cachedState = state;
    }

    public void ClearState()
    {
        cachedState = null;
    }

    public static string GetTypeName(SegmentBase segment)
    {
        // Walks up base types, so a subclass without its own entry gets the name of its nearest
        // registered ancestor; the result is null if none is found before SegmentBase.
        for (Type type = segment.GetType(); type != null && type != typeof(SegmentBase); type = type.BaseType)
        {
            string name;
            if (TypeNames.TryGetValue(type, out name))
                return name;
        }
        return null;
    }

    public static SegmentBase FromXml(XElement element, int depth)
    {
        if (element.NodeType != XmlNodeType.Element)
            return null;

        // Dispatch uses the local name only, so any namespace is ignored. An unknown name gives
        // null. Some factories take depth and others do not.
        string name = element.Name.LocalName;
        if (name == StringResolver.ResolveString(194193467))
            return ArcSegment.FromXml(element, depth);
        if (name == StringResolver.ResolveString(194193453))
            return ArcData.FromXml(element, depth);
        if (name == StringResolver.ResolveString(194194399))
            return ComplexValue.FromXml(element);
        if (name == StringResolver.ResolveString(194194382))
            return LineSegment.FromXml(element, depth);
        if (name == StringResolver.ResolveString(194194369))
            return CurveSegment.FromXml(element);
        if (name == StringResolver.ResolveString(194194423))
            return CompositeNode.FromXml(element, depth);
        if (name == StringResolver.ResolveString(194193334))
            return FilterCriteria.FromXml(element, depth);
        if (name == StringResolver.ResolveString(194194406))
            return TextLabel.FromXml(element, depth);
        if (name == StringResolver.ResolveString(194122637))
            return PolygonSegment.FromXml(element, depth);
        if (name == StringResolver.ResolveString(194193706))
            return FillSegment.FromXml(element);
        if (name == StringResolver.ResolveString(194194329))
            return BezierSegment.FromXml(element, depth);
        if (name == StringResolver.ResolveString(194194315))
            return SplineSegment.FromXml(element);
        if (name == StringResolver.ResolveString(194194359))
            return CompositeNode3.FromXml(element);
        return null;
    }

    /// <summary>
    /// Puts the separator between items, not after the last one; an empty list gives an empty
    /// string.
    /// </summary>
    public static string JoinValues<T>(List<T> values)
    {
        StringBuilder builder = new StringBuilder();
        bool first = true;
        foreach (T value in values)
        {
            if (!first)
                builder.Append(StringResolver.ResolveString(194124238));
            first = false;
            builder.Append(value.ToString());
        }
        return builder.ToString();
    }

    public static string JoinEntries(List<Point2D> points, int precision)
    {
        StringBuilder builder = new StringBuilder();
        bool first = true;
        // Each point is formatted with the same string built from precision.
        string format = IndentString(precision);
        foreach (Point2D point in points)
        {
            if (!first)
                builder.Append(StringResolver.ResolveString(194124238));
            first = false;
            builder.Append(point.Format(format));
        }
        return builder.ToString();
    }

    internal static string IndentString(int count)
    {
        // Appends count '#' characters to the resolved prefix, so 3 yields the prefix followed by
        // "###"; JoinEntries uses the result as each point's format.
        return StringResolver.ResolveString(194194269) + new string('#', count);
    }
}
