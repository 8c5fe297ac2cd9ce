/// <summary>
/// A box by its two corners.
/// </summary>
internal sealed partial class BoundingBox2
{
    public Vector33 Min;

    public Vector33 Max;

    /// <summary>A box from its two corners (XmlConfig, which names it BoundingBox3).</summary>
    public BoundingBox2(Vector33 min, Vector33 max)
    {
        Min = min;
        Max = max;
    }
}
