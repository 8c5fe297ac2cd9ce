/// <summary>
/// Clip plane record with a type tag, version, normal vector as a list, distance and enabled flag.
/// </summary>
public struct ClipPlane
{
    public string Type;

    public int Version;

    public System.Collections.Generic.List<double> Normal;

    public double Distance;

    public bool Enabled;
}
