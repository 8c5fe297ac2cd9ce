/// <summary>
/// Hashed file element whose element name comes from a resolved string; ToXml returns the base
/// output unchanged.
/// </summary>
internal sealed class XmlElementExporter : HashedFileElement
{
    public XmlElementExporter(string inSourceFile) : base(inSourceFile)
    {
    }

    public override string ElementName => StringResolver.ResolveString(194165540);
    public override System.Xml.Linq.XElement ToXml()
    {
        return base.ToXml();
    }
}
