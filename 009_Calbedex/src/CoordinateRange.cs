/*
 * Titled, tagged rectangle in X and Y, where each bound is nullable and may be absent.
 */
using System.Collections.Generic;

internal sealed class CoordinateRange
{
    public string Title;
    public List<string> Tags;
    public double? MinX;
    public double? MinY;
    public double? MaxX;
    public double? MaxY;
}
