/*
 * Holds a 2D segment as two endpoints plus start and end indices and an optional Oxid. The
 * transform methods move both endpoints in place, and the segment can be read from a token array
 * or from XML and written back to XML.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

/// <summary>
/// A 2D line segment between two points.
/// </summary>
internal sealed class Segment : ShapeBase
{
    public Point2 Start;
    public Point2 End;

    public Segment(Point2 start, Point2 end, int startIndex, int endIndex, uint? oxid = null)
    {
        this.Start = start;
        this.End = end;
        this.StartIndex = startIndex;
        this.EndIndex = endIndex;
        this.Oxid = oxid;
    }

    public override string ToString()
    {
        // Writes a prefix followed by the four coordinates, each joined by the same separator
        // string.
        return string.Concat(
            ResourceStringCache.GetString(-1250914195),
            this.Start.X.ToString(),
            ResourceStringCache.GetString(-1250843888),
            this.Start.Y.ToString(),
            ResourceStringCache.GetString(-1250843888),
            this.End.X.ToString(),
            ResourceStringCache.GetString(-1250843888),
            this.End.Y.ToString());
    }

    /// <inheritdoc/>
    public override void Translate(Point2 offset)
    {
        this.Start += offset;
        this.End += offset;
    }

    /// <inheritdoc/>
    public override void Scale(double scale)
    {
        this.Start *= scale;
        this.End *= scale;
    }

    /// <inheritdoc/>
    public override void WriteTo(BoundingBox box)
    {
        box.Add(this.Start);
        box.Add(this.End);
    }

    /// <inheritdoc/>
    public override void Rotate(double angleDeg, Point2 pivot)
    {
        // Both endpoints are rotated by the same angle about the same pivot.
        this.Start = this.Start.Rotate(angleDeg, pivot);
        this.End = this.End.Rotate(angleDeg, pivot);
    }

    /// <inheritdoc/>
    public override void Collect(ref List<Point2> vectorList, ref List<int> indices, BoundingBox boundingBox)
    {
        // Appends Start then End to vectorList along with two entries in indices; the bounding box
        // argument is not read.
        vectorList.Add(this.Start);
        vectorList.Add(this.End);
        indices.Add(this.StartIndex);
        indices.Add(this.StartIndex);
    }

    public override bool IsClosed()
    {
        return false;
    }

    /// <summary>
    /// Creates a segment from a string array with coordinates.
    /// </summary>
    /// <param name="arr">The tokens to parse.</param>
    public static Segment FromTokens(string[] arr)
    {
        // Token 0 is skipped; tokens 1 to 4 are coordinates parsed with the shared number culture,
        // and tokens 5 and 6 are the start and end indices, so fewer than seven tokens throws.
        // Oxid stays null.
        double startX = double.Parse(arr[1], (IFormatProvider)Culture.NumberParsing);
        Point2 start = new Point2(startX, double.Parse(arr[2], (IFormatProvider)Culture.NumberParsing));
        Point2 end = new Point2(double.Parse(arr[3], (IFormatProvider)Culture.NumberParsing), double.Parse(arr[4], (IFormatProvider)Culture.NumberParsing));
        Segment segment = new Segment(start, end, int.Parse(arr[5]), int.Parse(arr[6]));
        return segment;
    }

    /// <inheritdoc/>
    public override XElement ToXml(bool writeEndIndex, int precision = 5)
    {
        string format = ShapeBase.GetPrecisionFormat(precision);

        // XElement skips null content, so the end index is written only when writeEndIndex is set
        // and the Oxid only when it has a value.
        XElement element = new XElement(
            ResourceStringCache.GetString(-1250914024),
            new XAttribute(ResourceStringCache.GetString(-1250914183), this.Start.ToStringData(format)),
            new XAttribute(ResourceStringCache.GetString(-1250914187), this.End.ToStringData(format)),
            new XAttribute(ResourceStringCache.GetString(-1250914173), this.StartIndex.ToString()),
            writeEndIndex ? new XAttribute(ResourceStringCache.GetString(-1250912282), this.EndIndex.ToString()) : null,
            this.Oxid.HasValue ? new XAttribute(ResourceStringCache.GetString(-1250914151), this.Oxid.Value) : null);

        return element;
    }

    /// <summary>
    /// The end index comes from the caller rather than from the element, and the start and end
    /// point attributes must be present.
    /// </summary>
    internal static Segment FromXml(XElement xElement, int endIndex)
    {
        int startIndex = 0;
        if (xElement.Attribute(ResourceStringCache.GetString(-1250914173)) != null)
        {
            // A missing or unparsable start index leaves startIndex at 0, since TryParse sets its
            // output to 0 on failure.
            int.TryParse(xElement.Attribute(ResourceStringCache.GetString(-1250914173)).Value, out startIndex);
        }

        Segment segment = new Segment(
            Point2.Parse(xElement.Attribute(ResourceStringCache.GetString(-1250914183)).Value),
            Point2.Parse(xElement.Attribute(ResourceStringCache.GetString(-1250914187)).Value),
            startIndex,
            endIndex);
        if (xElement.Attribute(ResourceStringCache.GetString(-1250914151)) != null)
        {
            // Unlike the start index, a malformed Oxid throws rather than falling back to a
            // default.
            segment.Oxid = uint.Parse(xElement.Attribute(ResourceStringCache.GetString(-1250914151)).Value);
        }

        return segment;
    }
}
