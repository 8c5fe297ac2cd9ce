using System.Xml.Linq;

/// <summary>
/// Base of the exported XML element nodes (HashedFileElement, LabeledMeasure …): each subclass names
/// its element, and ToXml starts from an empty element of that name that they add attributes to.
/// </summary>
internal abstract partial class IElementNode
{
    public abstract string ElementName { get; }

    public virtual XElement ToXml()
    {
        return new XElement(ElementName);
    }
}
