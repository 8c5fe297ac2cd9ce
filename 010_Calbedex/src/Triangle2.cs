/*
 * A three-point 2D segment with text and XML round-tripping. Coordinates are written and parsed
 * with the invariant culture, and the prefix, separators and XML names come from StringResolver.
 * Shift and Transform move all three vertices together. A new instance starts with Id -1, and
 * FromXml does not read an id back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

internal sealed class Triangle2 : SegmentBase
{
    public Point2D VertexA;
    public Point2D VertexB;
    public Point2D VertexC;

    public Triangle2(Point2D start, Point2D middle, Point2D end)
    {
        this.VertexA = start;
        this.VertexB = middle;
        this.VertexC = end;
        // Id starts at -1, and ToXml writes it only when asked to.
        this.Id = -1;
    }

    /// <summary>
    /// Writes a resolved prefix and then the six coordinates in A.X, A.Y, B.X, B.Y, C.X, C.Y order,
    /// joined by one resolved separator. The invariant culture keeps the decimal mark the same in
    /// every locale.
    /// </summary>
    public override string ToString()
    {
        string[] strArray = new string[12]
        {
            StringResolver.ResolveString(194205366),
            this.VertexA.X.ToString((IFormatProvider)CultureInfo.InvariantCulture),
            StringResolver.ResolveString(194124230),
            this.VertexA.Y.ToString((IFormatProvider)CultureInfo.InvariantCulture),
            StringResolver.ResolveString(194124230),
            this.VertexB.X.ToString((IFormatProvider)CultureInfo.InvariantCulture),
            StringResolver.ResolveString(194124230),
            this.VertexB.Y.ToString((IFormatProvider)CultureInfo.InvariantCulture),
            StringResolver.ResolveString(194124230),
            this.VertexC.X.ToString((IFormatProvider)CultureInfo.InvariantCulture),
            StringResolver.ResolveString(194124230),
            this.VertexC.Y.ToString((IFormatProvider)CultureInfo.InvariantCulture)
        };
        return string.Concat(strArray);
    }

    /// <summary>
    /// All three points, start, middle and end, move by the same offset.
    /// </summary>
    public override void Shift(Point2D difference)
    {
        this.VertexA += difference;
        this.VertexB += difference;
        this.VertexC += difference;
    }

    public override void Rescale(double rate)
    {
    }

    /// <summary>
    /// Each vertex is rotated by the same angle about the same center, so the shape is kept.
    /// </summary>
    public override void Transform(double angle, Point2D center)
    {
        this.VertexA = this.VertexA.Rotate(angle, center);
        this.VertexB = this.VertexB.Rotate(angle, center);
        this.VertexC = this.VertexC.Rotate(angle, center);
    }

    public override void ApplyFilter(BoundingBox2 p)
    {
    }

    public override void AppendPolygon(
       ref List<Point2D> currentPoly2, ref List<int> currentPolyIndexes, BoundingBox2 t) 
    {
    }

    /// <summary>
    /// Needs at least seven entries. Index 0 is skipped, and entries 1 to 6 are read in ToString's
    /// coordinate order. Example: entries "1" to "6" at indexes 1 to 6 give A(1,2), B(3,4) and
    /// C(5,6). Text that is not a number makes double.Parse throw.
    /// </summary>
    public static Triangle2 FromStrings(string[] strLine)
    {
        return new Triangle2((new Point2D(double.Parse(strLine[1], (IFormatProvider)CultureInfo.InvariantCulture), double.Parse(strLine[2], (IFormatProvider)CultureInfo.InvariantCulture))), (new Point2D(double.Parse(strLine[3], (IFormatProvider)CultureInfo.InvariantCulture), double.Parse(strLine[4], (IFormatProvider)CultureInfo.InvariantCulture))), (new Point2D(double.Parse(strLine[5], (IFormatProvider)CultureInfo.InvariantCulture), double.Parse(strLine[6], (IFormatProvider)CultureInfo.InvariantCulture))));
    }

    /// <summary>
    /// Rounding comes from SegmentBase.GetFormat with 5 digits by default. When isWrite_id is
    /// false, the content array holds a null, which XElement ignores, so no id attribute appears.
    /// </summary>
    public override XElement ToXml(bool isWrite_id, int roundN = 5)
    {
        string format = SegmentBase.GetFormat(roundN);
        return new XElement((XName)StringResolver.ResolveString(194205353), new object[4]
        {
          new XAttribute((XName) StringResolver.ResolveString(194166325), (object) this.VertexA.Format(format)),
          new XAttribute((XName) StringResolver.ResolveString(194123693), (object) this.VertexB.Format(format)),
          new XAttribute((XName) StringResolver.ResolveString(194123685), (object) this.VertexC.Format(format)),
            isWrite_id
            ? (object) new XAttribute((XName)StringResolver.ResolveString(194194736), (object) this.Id.ToString())
             : (object) null
        });
    }

    public override bool IsValid() => true;

    /// <summary>
    /// Reads the same three attribute names that ToXml writes. A missing attribute makes .Value
    /// throw, and the id is not restored, so it stays -1.
    /// </summary>
    internal static Triangle2 FromXml(XElement element)
    {
        return new Triangle2((Point2D.Parse(element.Attribute((XName)StringResolver.ResolveString(194166325)).Value)), (Point2D.Parse(element.Attribute((XName)StringResolver.ResolveString(194123693)).Value)), (Point2D.Parse(element.Attribute((XName)StringResolver.ResolveString(194123685)).Value)));
    }
}
