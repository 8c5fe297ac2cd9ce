/// <summary>
/// Maps one source to a list of targets with X/Y offsets and scales, each nullable, so any of them
/// may be absent.
/// </summary>
internal sealed class CoordinateOverride
{
    public string Source;

    public System.Collections.Generic.List<string> Targets;

    public System.Nullable<double> OffsetX;

    public System.Nullable<double> OffsetY;

    public System.Nullable<double> ScaleX;

    public System.Nullable<double> ScaleY;
}
