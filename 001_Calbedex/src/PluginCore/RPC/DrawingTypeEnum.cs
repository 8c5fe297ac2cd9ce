/*
 * Drawing kinds numbered in blocks: 0 to 5, then 20 and 21, then 30. Drawing is 0, so it is the
 * default.
 */
namespace PluginCore.RPC
{
    public enum DrawingTypeEnum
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
    }
}
