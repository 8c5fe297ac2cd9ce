/// <summary>
/// A bounding sphere (005 names it BoundingSphere2): its center and its radius W.
/// </summary>
internal struct MeasurePlane
{
    public Vector33 Center;

    public double W;

    public MeasurePlane(Vector33 center, double radius)
    {
        Center = center;
        W = radius;
    }
}
