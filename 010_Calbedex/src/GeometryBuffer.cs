/*
 * Keeps two reusable lists, lines and markers, that Render hands to GeometryBuilder.Build as its
 * outputs; Reset empties them in place.
 */
using System.Collections.Generic;

internal sealed class GeometryBuffer
{
    internal readonly List<ItemKey> lines;
    internal readonly List<Marker> markers;

    public GeometryBuffer()
    {
        lines = new List<ItemKey>();
        markers = new List<Marker>();
    }

    public void Reset()
    {
        lines.Clear();
        markers.Clear();
    }

    public void Render(PartList parts, ApplyMode mode, bool flag)
    {
        GeometryBuilder.Build(parts, mode, flag, lines, markers);
    }
}
