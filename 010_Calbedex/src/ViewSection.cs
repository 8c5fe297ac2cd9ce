using System.Collections.Generic;

internal sealed class ViewSection
{
    /// <summary>
    /// First and last index of the range this section covers.
    /// </summary>
    public int FirstIndex;

    public int LastIndex;

    public List<BoundingRectangle> Primary = new List<BoundingRectangle>();

    public List<BoundingRectangle> Secondary = new List<BoundingRectangle>();
}
