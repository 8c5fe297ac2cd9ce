using System;
using System.Globalization;

/// <summary>
/// Members of Vector33 (= Vector32) that the 005 geometry and archive code calls.
/// </summary>
public partial struct Vector33
{
    /// <summary>Component-wise minimum.</summary>
    public static Vector33 Min(Vector33 a, Vector33 b) => new Vector33(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Min(a.Z, b.Z));

    /// <summary>Component-wise maximum.</summary>
    public static Vector33 Max(Vector33 a, Vector33 b) => new Vector33(Math.Max(a.X, b.X), Math.Max(a.Y, b.Y), Math.Max(a.Z, b.Z));

    /// <summary>Reads "x y z" (invariant culture), the form the archive writer puts in its attributes.</summary>
    public static Vector33 Parse(string text)
    {
        string[] parts = text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        return new Vector33(double.Parse(parts[0], CultureInfo.InvariantCulture), double.Parse(parts[1], CultureInfo.InvariantCulture), double.Parse(parts[2], CultureInfo.InvariantCulture));
    }
}

public partial struct Vector33
{
    /// <summary>True when no component is NaN or infinite.</summary>
    public bool IsValidCoordinate() => !double.IsNaN(X) && !double.IsNaN(Y) && !double.IsNaN(Z) && !double.IsInfinity(X) && !double.IsInfinity(Y) && !double.IsInfinity(Z);

    /// <summary>Length of the bare components (no unit conversion).</summary>
    public double GetLengthNoUnit() => Length();
}
