/// <summary>
/// Drawing categories whose explicit values skip ahead to 20, 30 and 40.
/// </summary>
public enum DrawingKind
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
