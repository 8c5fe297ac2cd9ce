/// <summary>
/// Document categories with gapped values (0–5, 20–21, 30, 40), so the numbers are not contiguous.
/// </summary>
public enum DocumentKind
{
    Drawing = 0,
    FloorPlan = 1,
    CeilingPlan = 2,
    EngineeringPlan = 3,
    AreaPlan = 4,
    Elevation = 5,
    Section = 20,
    Detail = 21,
    Sheet = 30,
    Document = 40,
}
