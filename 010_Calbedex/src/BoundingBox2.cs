/// <summary>
/// Written for this project from its callers in 010 (UnitConversion): a box by its two corners.
/// </summary>
internal sealed partial class BoundingBox2
{
    public Vector33 Min;

    public Vector33 Max;
}
