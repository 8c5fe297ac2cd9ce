/*
 * Reads one layer's settings from an XML element: two data blocks built from the element and the
 * shared list of output streams, numeric scale, offset and tolerance attributes, and a units
 * string. Dispose releases the optional resource handle and then closes both blocks, while
 * DisposeLayers closes only the blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

internal sealed class LayerSettings : IDisposable
{
    public DataBlock Primary;
    public DataBlock Secondary;
    public float Scale;
    public float Offset;
    public float Tolerance;
    public string Units;
    public ResourceHandle Resource;

    public LayerSettings(List<Stream> outputFiles, XElement element)
    {
        Primary = DataBlock.FromElement(outputFiles, element, StringResolver.ResolveString(194121953), StringResolver.ResolveString(194121873));
        Secondary = DataBlock.FromElement(outputFiles, element, StringResolver.ResolveString(194121938), StringResolver.ResolveString(194121920));
        // Numbers are parsed with the invariant culture, so a decimal point reads the same on any
        // locale; a missing scale, tolerance or units attribute throws at .Value.
        Scale = float.Parse(element.Attribute(StringResolver.ResolveString(194121860)).Value, System.Globalization.CultureInfo.InvariantCulture);
        // Offset is the only optional attribute and defaults to 0 when absent.
        Offset = element.Attribute(StringResolver.ResolveString(194121900)) != null ? float.Parse(element.Attribute(StringResolver.ResolveString(194121900)).Value, System.Globalization.CultureInfo.InvariantCulture) : 0;
        Tolerance = float.Parse(element.Attribute(StringResolver.ResolveString(194121816)).Value, System.Globalization.CultureInfo.InvariantCulture);
        Units = element.Attribute(StringResolver.ResolveString(194121805)).Value;
    }

    public void Dispose()
    {
        Resource?.Dispose();
        // Clearing the field makes a repeated Dispose call skip the handle.
        Resource = null;
        DisposeLayers();
    }

    public void DisposeLayers()
    {
        Primary?.Close();
        Secondary?.Close();
    }
}
