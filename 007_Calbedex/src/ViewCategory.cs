public enum ViewCategory
{
    Drawing = 0,
    FloorPlan = 1,
    CeilingPlan = 2,
    EngineeringPlan = 3,
    AreaPlan = 4,
    Elevation = 5,
    /// <summary>
    /// The values jump in gaps, so code must not loop over them or treat them as a dense index.
    /// </summary>
    Section = 20,
    Detail = 21,
    Sheet = 30,
    Document = 40,
}
