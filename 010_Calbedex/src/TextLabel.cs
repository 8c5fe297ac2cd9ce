/*
 * Text label placed by a start and end point, with an origin, size and alignment. It can be
 * written to and read back from both a flat string form and an XML element. Translate and
 * Transform change only Start and End, and Scale also changes Origin and Size. Both readers turn
 * numbers into text and back with Culture.rao.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

internal sealed class TextLabel : SegmentBase
{
    public string Label;
    public Point2D Origin;
    public double Size;
    public Alignment Align;
    public Vector33 Start;
    public Vector33 End;

    /// <summary>
    /// The index is stored in the cvo member of SegmentBase.
    /// </summary>
    public TextLabel(string label, Point2D origin, double size, Alignment align, Vector33 start, Vector33 end, int index)
    {
        Label = label;
        Origin = origin;
        Size = size;
        Align = align;
        Start = start;
        End = end;
        cvo = index;
    }

    /// <summary>
    /// Numbers are written with Culture.rao, the same culture Parse reads them with.
    /// </summary>
    public override string ToString()
    {
        string fieldSeparator = StringResolver.ResolveString(194124230);
        string componentSeparator = StringResolver.ResolveString(194124238);

        // Fields come in the order that Parse reads them: prefix, label, origin X and Y, size,
        // alignment, then Start and End with their components joined by componentSeparator.
        return string.Concat(new[]
        {
            StringResolver.ResolveString(194205347),
            Label,
            fieldSeparator,
            Origin.X.ToString(Culture.rao),
            fieldSeparator,
            Origin.Y.ToString(Culture.rao),
            fieldSeparator,
            Size.ToString(Culture.rao),
            fieldSeparator,
            Align.ToString(),
            fieldSeparator,
            Start.X.ToString(Culture.rao),
            componentSeparator,
            Start.Y.ToString(Culture.rao),
            componentSeparator,
            Start.Z.ToString(Culture.rao),
            fieldSeparator,
            End.X.ToString(Culture.rao),
            componentSeparator,
            End.Y.ToString(Culture.rao),
            componentSeparator,
            End.Z.ToString(Culture.rao)
        });
    }

    /// <summary>
    /// Origin and Size are left as they are.
    /// </summary>
    public override void Translate(Point2D offset)
    {
        Start.wov = Start.wov + offset;
        End.wov = End.wov + offset;
    }

    /// <summary>
    /// Origin is multiplied by the factor cast to float.
    /// </summary>
    public override void Scale(double factor)
    {
        Start *= factor;
        End *= factor;
        Origin *= (float)factor;
        Size *= factor;
    }

    public override void Transform(double angle, Point2D center)
    {
        Start.wov = Start.wov.vhz(angle, center);
        End.wov = End.wov.vhz(angle, center);
    }

    public override void ExtendBounds(BoundingBox2 bounds)
    {
        bounds.uio(Start.wov);
        bounds.uio(End.wov);
    }

    public override void __n573d0afadebeeb4e30a2a287(ref List<Point2D> points, ref List<int> indices, BoundingBox2 bounds)
    {
    }

    public override bool IsHollow()
    {
        return false;
    }

    /// <summary>
    /// Expects at least 12 entries. Entry 0 is not read, 1 is the label, 2–3 the origin, 4 the
    /// size, 5 the alignment, 6–8 Start and 9–11 End. A shorter array throws
    /// IndexOutOfRangeException.
    /// </summary>
    public static TextLabel Parse(string[] parts)
    {
        int shapeIndex = ob.gdc(parts[6] + parts[7] + parts[8] + parts[9]) & 0xF0F0F0;

        // Enum.Parse is case-sensitive here and accepts either a name such as "Center" or a number
        // such as "2".
        return new TextLabel(
            parts[1],
            new Point2D(double.Parse(parts[2], Culture.rao), double.Parse(parts[3], Culture.rao)),
            double.Parse(parts[4], Culture.rao),
            (Alignment)Enum.Parse(typeof(Alignment), parts[5]),
            new Vector33(double.Parse(parts[6], Culture.rao), double.Parse(parts[7], Culture.rao), double.Parse(parts[8], Culture.rao)),
            new Vector33(double.Parse(parts[9], Culture.rao), double.Parse(parts[10], Culture.rao), double.Parse(parts[11], Culture.rao)),
            shapeIndex);
    }

    /// <summary>
    /// When includeVersion is false the last argument is null, and XElement ignores null content,
    /// so no version attribute is written.
    /// </summary>
    public override XElement __n6e47457b0b4b5a53a3adce63(bool includeVersion, int precision = 5)
    {
        // The precision applies to Start, End and Origin; Size is written in full with
        // Culture.rao.
        string format = SegmentBase.cvx(precision);

        return new XElement(StringResolver.ResolveString(194194406),
            new XAttribute(StringResolver.ResolveString(194205271), Label),
            new XAttribute(StringResolver.ResolveString(194194095), Start.ibz(format)),
            new XAttribute(StringResolver.ResolveString(194194083), End.ibz(format)),
            new XAttribute(StringResolver.ResolveString(194122899), Origin.vgz(format)),
            new XAttribute(StringResolver.ResolveString(194205258), Size.ToString(Culture.rao)),
            new XAttribute(StringResolver.ResolveString(194205680), Align.ToString()),
            includeVersion ? new XAttribute(StringResolver.ResolveString(194194736), CurrentVersion.ToString()) : null);
    }

    /// <summary>
    /// Reads the attributes written by the method above. A missing attribute makes .Value throw
    /// NullReferenceException.
    /// </summary>
    internal static TextLabel FromXml(XElement element, int index)
    {
        string label = element.Attribute(StringResolver.ResolveString(194205271)).Value;
        Point2D origin = Point2D.vie(element.Attribute(StringResolver.ResolveString(194122899)).Value);

        return new TextLabel(
            label,
            origin,
            double.Parse(element.Attribute(StringResolver.ResolveString(194205258)).Value, Culture.rao),
            (Alignment)Enum.Parse(typeof(Alignment), element.Attribute(StringResolver.ResolveString(194205680)).Value),
            Vector33.ieb(element.Attribute(StringResolver.ResolveString(194194095)).Value),
            Vector33.ieb(element.Attribute(StringResolver.ResolveString(194194083)).Value),
            0);
    }

    /// <summary>
    /// The explicit numbers are what Enum.Parse accepts as numeric text and what a cast of an int
    /// maps onto.
    /// </summary>
    public enum Alignment
    {
        Left = 0,
        Right = 1,
        Center = 2,
        Baseline = 3,
    }
}
