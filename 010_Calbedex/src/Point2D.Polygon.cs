using System;
using System.Globalization;

/// <summary>
/// Point2D members the 010 plane polygons call (Polygon, ResultSet). Parse reads the "x, separator,
/// y" text Polygon.ParseXml joins (the separator ModelXmlCodec.MeasurePlane.Parse splits on, invariant
/// culture).
/// </summary>
public partial struct Point2D
{
    public static Point2D Parse(string text)
    {
        string[] parts = text.Split(new[] { StringResolver.ResolveString(194124230) }, StringSplitOptions.RemoveEmptyEntries);
        return new Point2D(double.Parse(parts[0], CultureInfo.InvariantCulture), double.Parse(parts[1], CultureInfo.InvariantCulture));
    }

    public static Point2D operator /(Point2D a, double s) => new Point2D(a.X / s, a.Y / s);
}
