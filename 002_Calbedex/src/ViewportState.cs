/// <summary>
/// Viewport scale factor and origin point.
/// </summary>
public sealed class ViewportState
{
    public double Scale;
    public Vector3 Origin;
}
