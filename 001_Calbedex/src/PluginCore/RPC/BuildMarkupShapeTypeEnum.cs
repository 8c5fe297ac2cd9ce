/*
 * Markup shape codes numbered 1 to 14; 11 has no member, so a cast of 11 gives an unnamed value,
 * and 0 is unnamed as well.
 */
namespace PluginCore.RPC
{
    public enum BuildMarkupShapeTypeEnum
    {
        Cloud = 1,
        Rectangle = 2,
        Circle = 3,
        Triangle = 4,
        Line = 5,
        Arrow = 6,
        TwoHeadedArrow = 7,
        Pen = 8,
        Highlight = 9,
        Text = 10,
        LineMeasurement = 12,
        Stamp = 13,
        Polygon = 14,
    }
}
