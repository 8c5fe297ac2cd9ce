/*
 * Models a circular arc by start point, end point and center for the SegmentBase operations:
 * moving, scaling and rotating, growing a bounding box, tessellating into line pieces, and reading
 * and writing text and XML. Each member recomputes angles and radius from the three public points,
 * so direct edits to them take effect at once. The tessellation, midpoint and ArcData run from the
 * start angle upward, adding a full turn to the end angle when it is not above the start.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Linq;

internal sealed class ArcSegment : SegmentBase
{
    public Point2D StartPoint;
    public Point2D EndPoint;
    public Point2D Center;

    public ArcSegment(Point2D startPoint, Point2D endPoint, Point2D center, int color, int layer, uint? id = null)
    {
        StartPoint = startPoint;
        EndPoint = endPoint;
        Center = center;
        cvo = color;
        cvp = layer;
        cvq = id;
    }

    public override void Shift(Point2D offset)
    {
        StartPoint += offset;
        EndPoint += offset;
        Center += offset;
    }

    public override void Scale(double factor)
    {
        StartPoint *= factor;
        EndPoint *= factor;
        Center *= factor;
    }

    /// <summary>
    /// Adds both end points, then each circle point at 0, π/2, π and 3π/2 that lies within the
    /// sweep, since only there can the arc reach past its end points in x or y.
    /// </summary>
    public override void Draw(BoundingBox2 bounds)
    {
        bounds.uio(StartPoint);
        bounds.uio(EndPoint);
        Point2D radiusVector = StartPoint - Center;
        double radius = radiusVector.vhq();
        double startAngle = AngleOf(StartPoint);
        double endAngle = AngleOf(EndPoint);
        Point2D midpoint = GetMidpoint();
        Vector33 startDirection = new Vector33(StartPoint.X - midpoint.X, StartPoint.Y - midpoint.Y, 0d);
        Vector33 endDirection = new Vector33(EndPoint.X - midpoint.X, EndPoint.Y - midpoint.Y, 0d);
        // A positive Z from idt of the two directions from the midpoint swaps the angles, so the
        // sweep is measured from the other end.
        if (Vector33.idt(startDirection, endDirection).Z > 0d)
        {
            double swap = startAngle;
            startAngle = endAngle;
            endAngle = swap;
        }
        double sweep = (endAngle - startAngle + 6.283185307179586) % 6.283185307179586;
        // Equal end points would give a sweep of 0, so they count as a full circle.
        if (StartPoint == EndPoint)
        {
            sweep = 6.283185307179586;
        }
        for (double angle = 0d; angle < 6.283185307179586; angle += 1.5707963267948966)
        {
            // Example: startAngle 0 and sweep π/2 admit 0 and π/2 but not π, whose offset π
            // exceeds the sweep.
            if ((angle - startAngle + 6.283185307179586) % 6.283185307179586 <= sweep)
            {
                bounds.uio(Center + new Point2D(radius * Math.Cos(angle), radius * Math.Sin(angle)));
            }
        }
    }

    public override void Rotate(double angle, Point2D origin)
    {
        StartPoint = StartPoint.vhz(angle, origin);
        EndPoint = EndPoint.vhz(angle, origin);
        Center = Center.vhz(angle, origin);
    }

    public override bool IsFilled => false;

    /// <summary>
    /// Angle of point about Center in [0, 2π); when vhu of the direction and the unit vector at
    /// that angle is not positive, π is added, still wrapped into range.
    /// </summary>
    private double AngleOf(Point2D point)
    {
        Point2D direction = point - Center;
        direction.vib();
        double angle = (Math.Atan2(direction.Y, direction.X) + 6.283185307179586) % 6.283185307179586;
        if (Point2D.vhu(direction, new Point2D(Math.Cos(angle), Math.Sin(angle))) > 0d)
        {
            return angle;
        }
        return (angle + 3.141592653589793) % 6.283185307179586;
    }

    /// <summary>
    /// Tessellates with null bounds, so the 0.15 rad default step applies, and writes each point
    /// pair as a prefix followed by both points' x and y, each ending in the separator; the
    /// tessellation always adds points in pairs.
    /// </summary>
    public override string ToString()
    {
        List<Point2D> points = new List<Point2D>();
        List<int> colors = new List<int>();
        __n573d0afadebeeb4e30a2a287(ref points, ref colors, null);
        string separator = StringResolver.ResolveString(194124230);
        StringBuilder builder = new StringBuilder();
        for (int i = 0; i < points.Count; i += 2)
        {
            Point2D from = points[i];
            Point2D to = points[i + 1];
            builder.Append(string.Concat(new string[]
            {
                StringResolver.ResolveString(194194107),
                from.X.ToString(),
                separator,
                from.Y.ToString(),
                separator,
                to.X.ToString(),
                separator,
                to.Y.ToString(),
                separator
            }));
        }
        return builder.ToString();
    }

    /// <summary>
    /// parts[0] is not read; parts[1] to parts[6] hold start, end and center, then parts[7] the
    /// color and parts[8] the layer. No id is set; a short array or a bad number throws.
    /// </summary>
    public static ArcSegment Parse(string[] parts)
    {
        Point2D start = new Point2D(double.Parse(parts[1], Culture.rao), double.Parse(parts[2], Culture.rao));
        Point2D end = new Point2D(double.Parse(parts[3], Culture.rao), double.Parse(parts[4], Culture.rao));
        Point2D center = new Point2D(double.Parse(parts[5], Culture.rao), double.Parse(parts[6], Culture.rao));
        return new ArcSegment(start, end, center, int.Parse(parts[7]), int.Parse(parts[8]));
    }

    /// <summary>
    /// Layer is written only when includeLayer is true and id only when cvq has a value; LINQ to
    /// XML ignores the null entries.
    /// </summary>
    public override XElement __n6e47457b0b4b5a53a3adce63(bool includeLayer, int precision = 5)
    {
        string format = SegmentBase.cvx(precision);
        return new XElement(StringResolver.ResolveString(194193467), new object[]
        {
            new XAttribute(StringResolver.ResolveString(194194095), StartPoint.vgz(format)),
            new XAttribute(StringResolver.ResolveString(194194083), EndPoint.vgz(format)),
            new XAttribute(StringResolver.ResolveString(194162172), Center.vgz(format)),
            new XAttribute(StringResolver.ResolveString(194194005), cvo.ToString()),
            includeLayer ? new XAttribute(StringResolver.ResolveString(194194736), cvp.ToString()) : null,
            cvq.HasValue ? new XAttribute(StringResolver.ResolveString(194193999), cvq.Value) : null
        });
    }

    /// <summary>
    /// Layer comes from the argument, not the element. A missing or unparsable color leaves 0; a
    /// missing point attribute or an invalid id throws.
    /// </summary>
    internal static ArcSegment FromXml(XElement element, int layer)
    {
        int color = 0;
        XAttribute colorAttribute = element.Attribute(StringResolver.ResolveString(194194005));
        if (colorAttribute != null)
        {
            int.TryParse(colorAttribute.Value, out color);
        }
        ArcSegment segment = new ArcSegment(
            Point2D.vie(element.Attribute(StringResolver.ResolveString(194194095)).Value),
            Point2D.vie(element.Attribute(StringResolver.ResolveString(194194083)).Value),
            Point2D.vie(element.Attribute(StringResolver.ResolveString(194162172)).Value),
            color,
            layer);
        XAttribute idAttribute = element.Attribute(StringResolver.ResolveString(194193999));
        if (idAttribute != null)
        {
            segment.cvq = uint.Parse(idAttribute.Value);
        }
        return segment;
    }

    /// <summary>
    /// Each pass adds one piece as two points plus two copies of cvo, keeping points and colors in
    /// step. Equal angles give a full circle; when radius is not positive no turn is added, so
    /// equal angles skip the loop and nothing is added.
    /// </summary>
    public override void __n573d0afadebeeb4e30a2a287(ref List<Point2D> points, ref List<int> colors, BoundingBox2 bounds)
    {
        Point2D startVector = StartPoint - Center;
        Point2D endVector = EndPoint - Center;
        Point2D current = startVector;
        double startAngle = Math.Atan2(startVector.Y, startVector.X);
        double endAngle = Math.Atan2(endVector.Y, endVector.X);
        // Inner points use the mean radius; the first and last are the exact end points.
        double radius = (startVector.vhq() + endVector.vhq()) * 0.5;
        double angle = startAngle;
        double step = 0.15000000596046448;
        if (startAngle >= endAngle && radius > 0d)
        {
            endAngle += 6.2831854820251465;
        }
        // Large arcs (over 2% of the bounds' larger side) get the step whose chord strays at most
        // 0.01 from the circle, capped at 0.05; tiny ones (under 0.1%) get 0.3. Example: radius 1
        // gives acos(0.9602) ≈ 0.28, so 0.05 is used.
        if (bounds != null)
        {
            Point2D size = bounds.uig - bounds.uif;
            double extent = Math.Max(size.X, size.Y);
            if (radius > extent * 0.02)
            {
                double tolerance = 0.01;
                if (tolerance < radius)
                {
                    step = Math.Min(0.05, Math.Acos(2d * (radius - tolerance) * (radius - tolerance) / (radius * radius) - 1d));
                }
            }
            else if (radius < extent * 0.001)
            {
                step = 0.30000001192092896;
            }
        }
        while (angle < endAngle)
        {
            colors.Add(cvo);
            colors.Add(cvo);
            points.Add(Center + current);
            angle += step;
            if (angle < endAngle)
            {
                current.X = (float)(Math.Cos(angle) * radius);
                current.Y = (float)(Math.Sin(angle) * radius);
            }
            else
            {
                // The last piece ends at endVector exactly and may be shorter than step.
                current = endVector;
            }
            points.Add(Center + current);
        }
    }

    /// <summary>
    /// Halfway in angle along the upward run: start 0 and end π/2 give π/4, and equal angles give
    /// the point opposite the start.
    /// </summary>
    public Point2D GetMidpoint()
    {
        Point2D startVector = StartPoint - Center;
        Point2D endVector = EndPoint - Center;
        double startAngle = Math.Atan2(startVector.Y, startVector.X);
        double endAngle = Math.Atan2(endVector.Y, endVector.X);
        double radius = (startVector.vhq() + endVector.vhq()) * 0.5;
        if (startAngle >= endAngle)
        {
            endAngle += 6.283185307179586;
        }
        double midAngle = (startAngle + endAngle) / 2d;
        return Center + new Point2D(Math.Cos(midAngle) * radius, Math.Sin(midAngle) * radius);
    }

    /// <summary>
    /// endAngle always ends above startAngle here, and the mean radius fills both radius arguments.
    /// </summary>
    public ArcData CreateArcData()
    {
        Point2D startVector = StartPoint - Center;
        Point2D endVector = EndPoint - Center;
        double radius = (startVector.vhq() + endVector.vhq()) * 0.5;
        double startAngle = Math.Atan2(startVector.Y, startVector.X);
        double endAngle = Math.Atan2(endVector.Y, endVector.X);
        if (startAngle >= endAngle)
        {
            endAngle += 6.2831854820251465;
        }
        return new ArcData(Center, 0d, radius, radius, startAngle, endAngle, cvo, cvp);
    }
}
