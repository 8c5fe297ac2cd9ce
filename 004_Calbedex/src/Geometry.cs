/*
 * Value holders made only of fields, for colours, viewports, view settings and clipping state.
 * ClipSettings holds a list of ClipPlane values and an optional OrientedBoundingBox, and each of
 * the three clip structs carries a Type string and a Version number.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal sealed class ColorValue {
    public double Red;
    public double Green;
    public double Blue;
    public double Alpha;
    public bool Visible;
}

internal struct Viewport {
    public int X;
    public int Y;
    public int Width;
    public int Height;
}

public sealed class TimedValue {
    public double Scale;
    public Double3 Location;
}

/// <summary>
/// Sequential layout with Pack 4 and Size 28 fixes field order and gives at least 28 bytes, so
/// Header and Body must keep their order if the struct is passed to native code.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 4, Size = 28)]
internal struct SizedRecord {
    public xt Header;
    public ajm Body;
}

public struct ClipSettings {
    public string Type;
    public int Version;
    public List<ClipPlane> Planes;
    public OrientedBoundingBox? OrientedBox;
    public bool Enabled;
    public bool Linked;
}

public struct ClipPlane {
    public string Type;
    public int Version;
    public List<double> Normal;
    public double Distance;
    public bool Enabled;
}

public struct OrientedBoundingBox {
    public string Type;
    public int Version;
    public bool Enabled;
    public List<List<double>> Box;
    public List<double> Rotation;
}

internal sealed class ViewSettings {
    public string Name;
    public double Scale;
    public int Left;
    public int Top;
    public int Right;
    public int Bottom;
    public double OffsetX;
    public double OffsetY;
}
