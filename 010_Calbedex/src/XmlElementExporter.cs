internal sealed class XmlElementExporter : HashedFileElement
{
    public override string __n75febfc1764e37f991bffa8f()
    {
        return StringResolver.ResolveString(194165540);
    }
    public override System.Xml.Linq.XElement ToXml()
    {
        return base.ToXml();
    }
}
