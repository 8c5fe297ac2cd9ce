using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>
/// The numbers jump in groups (20, 30, 40) and are presumably matched elsewhere by value, so
/// existing members should not be renumbered.
/// </summary>
public enum SheetViewType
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
    Document = 40
}
