using System;
using System.Globalization;

/// <summary>
/// Types ModelXmlCodec and ModelGroup2 name inside ModelXmlCodec.
/// </summary>
internal sealed partial class ModelXmlCodec
{
    /// <summary>A rotation as X, Y, Z, W (axis and angle as read, a quaternion once converted).</summary>
    public struct MeasurePlane
    {
        public double X;
        public double Y;
        public double Z;
        public double W;

        public MeasurePlane(double x, double y, double z, double w)
        {
            X = x;
            Y = y;
            Z = z;
            W = w;
        }

        /// <summary>Reads the four values WriteTransformMatrix writes, with the same separator.</summary>
        public static MeasurePlane Parse(string text)
        {
            string[] parts = text.Split(new[] { StringResolver.ResolveString(194124230) }, StringSplitOptions.RemoveEmptyEntries);
            return new MeasurePlane(double.Parse(parts[0], CultureInfo.InvariantCulture), double.Parse(parts[1], CultureInfo.InvariantCulture), double.Parse(parts[2], CultureInfo.InvariantCulture), double.Parse(parts[3], CultureInfo.InvariantCulture));
        }
    }

    /// <summary>Thrown where a part exceeds what one archive entry can hold.</summary>
    public sealed class ExportException : Exception
    {
    }
}

/// <summary>Number formats of the archive writers (invariant culture).</summary>
internal static class Culture
{
    public static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
}

/// <summary>Precision of packed normals: Medium (17 bits) or High (19 bits), chosen by size.</summary>
internal enum PackingMode
{
    Medium,
    High
}
