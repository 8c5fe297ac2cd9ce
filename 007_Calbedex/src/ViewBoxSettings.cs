/// <summary>
/// View box record with a type tag, version, enabled flag, the box as nested coordinate lists, and
/// a rotation list.
/// </summary>
public struct ViewBoxSettings
{
    public string Type;

    public int Version;

    public bool Enabled;

    public System.Collections.Generic.List<System.Collections.Generic.List<double>> Box;

    public System.Collections.Generic.List<double> Rotation;
}
