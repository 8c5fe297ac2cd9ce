/*
 * Checks a placed element's name, rotation, delta and time string in the constructor, then writes
 * them as attributes onto the element from the base ToXml.
 */
using System;
using System.Globalization;
using System.Xml.Linq;

internal sealed class PlacedElement : IElementNode
{
    private readonly string name;
    private readonly Vector33 rotation;
    private readonly double iDelta;
    private readonly string isoTimeString;

    public PlacedElement(string name, Vector33 rotation, double iDelta, string isoTimeString)
    {
        if (string.IsNullOrWhiteSpace(name))
            throw new ArgumentException(nameof(name));
            
        if (Guid.Empty.ToString() == name)
            throw new ArgumentException(nameof(name));

        if (!rotation.IsValidCoordinate())
            throw new ArgumentException(string.Format(StringResolver.ResolveString(194159141), StringResolver.ResolveString(194166325), rotation));
        
        // Both bounds are inclusive: -360 and 360 pass, while 360.5 throws.
        if (iDelta < -360d || iDelta > 360d)
            throw new ArgumentException("Clash test interval must be in range [-360, 360]");
        
        // The text is not parsed as a time here; any non-blank value is accepted.
        if (string.IsNullOrWhiteSpace(isoTimeString))
            throw new ArgumentException(nameof(isoTimeString));

        this.name = name;
        this.rotation = rotation;
        this.iDelta = iDelta;
        this.isoTimeString = isoTimeString;
    }

    public override string ElementName => StringResolver.ResolveString(194166601);

    public override XElement ToXml()
    {
        XElement view = base.ToXml();
        view.SetAttributeValue("Name", name);
        view.SetAttributeValue(StringResolver.ResolveString(194166325), rotation);
        // A double is formatted by XAttribute culture-invariantly, so 12.5 is always written with
        // a dot.
        view.SetAttributeValue(StringResolver.ResolveString(194118704), iDelta);
        view.SetAttributeValue(StringResolver.ResolveString(194122178), isoTimeString);
        
        return view;
    }
    
}

