/// <summary>
/// Plan view kinds with explicit values that have gaps, so an integer maps back only if it matches
/// one of these exact numbers.
/// </summary>
public enum PlanViewType : int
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
