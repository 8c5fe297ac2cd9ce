/*
 * Extends the LinkedFile base serialization by adding two integer attributes, an invariant-culture
 * spacing, optional parsed child XML and, in the full form only, an optional label.
 */
using System.Globalization;
using System.Xml.Linq;

internal sealed class GridElement : LinkedFile
{
    private readonly int first;
    private readonly int second;
    private readonly double spacing;
    private readonly string contentXml;
    public string Label;

    /// <summary>
    /// A null contentXml means no child element. Non-null text must be well-formed XML with one
    /// root, since XElement.Parse throws otherwise; it is parsed again on each call.
    /// </summary>
    public GridElement(string xmlns, int first, int second, double spacing, string contentXml = null) : base(xmlns)
    {
        this.first = first;
        this.second = second;
        this.spacing = spacing;
        this.contentXml = contentXml;
    }

    public override string GetElementName()
    {
        return StringResolver.ResolveString(194166643);
    }
    
    public override string GetFullElementName()
    {
        return StringResolver.ResolveString(194119634);
    }

    public override string GetShortElementName()
    {
        return StringResolver.ResolveString(194166601);
    }

    public override XElement ToXElementFull(Vector33 offset)
    {
        XElement xmlField = base.ToXElementFull(offset);
        xmlField.SetAttributeValue(StringResolver.ResolveString(194166625), first);
        xmlField.SetAttributeValue(StringResolver.ResolveString(194166549), second);
        // InvariantCulture keeps the decimal separator a dot whatever the thread culture is.
        xmlField.SetAttributeValue(StringResolver.ResolveString(194166533), spacing.ToString(StringResolver.ResolveString(194166579), CultureInfo.InvariantCulture));

        if (contentXml != null)
            xmlField.Add(XElement.Parse(contentXml));

        // The label is written only in the full form, and only when it has non-whitespace text.
        if (!string.IsNullOrWhiteSpace(Label))
            xmlField.SetAttributeValue(StringResolver.ResolveString(194166565), Label);
        
        return xmlField;
    }

    public override XElement ToReferenceElement(string prefix)
    {
        XElement xmlField = base.ToReferenceElement(prefix);
        xmlField.SetAttributeValue(StringResolver.ResolveString(194166625), first);
        xmlField.SetAttributeValue(StringResolver.ResolveString(194166549), second);
        xmlField.SetAttributeValue(StringResolver.ResolveString(194166533), spacing.ToString(StringResolver.ResolveString(194166579), CultureInfo.InvariantCulture));

        if (contentXml != null)
        {
            XElement content = XElement.Parse(contentXml);
            // Only the reference form renames the child. It is parsed fresh here, so the rename
            // never affects the full form.
            content.Name = StringResolver.ResolveString(194166483);
            xmlField.Add(content);
        }

        return xmlField;
    }
}
