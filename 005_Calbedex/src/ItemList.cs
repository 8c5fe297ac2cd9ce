using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Linq;

[Version(1), Marker(0)]
internal sealed class ItemList : List<PointVector>
{
    public override string ToString()
    {
        string result = string.Empty;
        foreach (PointVector point in this)
        {
            // Every point is followed by the separator, including the last one.
            result = result + point.ToString() + ResourceStringCache.GetString(-1250843888);
        }

        return result;
    }
}
