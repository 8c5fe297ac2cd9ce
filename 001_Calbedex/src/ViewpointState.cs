/// <summary>
/// Viewpoint whose id, label, X, Y, Z and heading are always present, while pitch, roll, field of
/// view, near and far are nullable and may be left unset.
/// </summary>
internal sealed class ViewpointState
{
    public string Id;
    public string Label;
    public double X;
    public double Y;
    public double Z;
    public double Heading;
    public double? Pitch;
    public double? Roll;
    public double? Fov;
    public double? Near;
    public double? Far;
}
