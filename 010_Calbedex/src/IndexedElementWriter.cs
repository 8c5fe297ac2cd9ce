using System.Xml.Linq;

/// <summary>
/// A <see cref="LinkedFile"/> that writes an index value as an attribute of its XML element.
/// </summary>
internal sealed class IndexedElementWriter : LinkedFile
{
    /// <summary>
    /// The value written to the element.
    /// </summary>
    private readonly int indentationLevelsMinus1;

    /// <summary>
    /// Construct the writer from the parameters.
    /// </summary>
    /// <param name="filePath">Value passed on to the base class.</param>
    /// <param name="productIndentationLevels">The value to write.</param>
    public IndexedElementWriter(string filePath, int productIndentationLevels) : base(filePath)
    {
        // The value is stored as given; despite the field name, nothing is subtracted from it.
        indentationLevelsMinus1 = productIndentationLevels;
    }

    /// <summary>
    /// Gets the element name.
    /// </summary>
    public override string GetElementName()
    {
        return StringResolver.ResolveString(194165557);
    }

    /// <summary>
    /// Gets the full element name.
    /// </summary>
    public override string GetFullElementName()
    {
        return StringResolver.ResolveString(194165540);
    }

    /// <summary>
    /// Builds the base XML element and adds the value as an attribute.
    /// </summary>
    public override XElement ToXElementFull(Vector33 vector)
    {
        var xml = base.ToXElementFull(vector);

        // SetAttributeValue replaces an attribute of the same name that the base may already have
        // set.
        xml.SetAttributeValue(StringResolver.ResolveString(194166625), indentationLevelsMinus1);

        return xml;
    }
}
