/// <summary>
/// Scale factor paired with an origin point.
/// </summary>
public sealed class Placement
{
    public double Scale;
    public Vector32 Origin;
}
