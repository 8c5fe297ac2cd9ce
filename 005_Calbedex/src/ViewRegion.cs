/*
 * Labeled, tagged region whose four bounds are each optional.
 */
using System.Collections.Generic;

internal sealed class ViewRegion
{
    public string Label;
    public List<string> Tags;
    public double? MinX;
    public double? MinY;
    public double? MaxX;
    public double? MaxY;
}
