/*
 * A HashedFileElement for a source file that differs from its base only in the element name it
 * reports.
 */
using System.Xml.Linq;

internal sealed class CustomXmlElement : HashedFileElement
{
    public CustomXmlElement(string inSourceFile) : base(inSourceFile)
    {
    }

    public override string ElementName => StringResolver.ResolveString(194165508);

    public override XElement ToXml()
    {
        return base.ToXml();
    }
}
