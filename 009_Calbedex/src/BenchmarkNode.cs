/*
 * Extends the base class's XML serialization with one extra attribute that holds the model count
 * passed to the constructor.
 */
using System.Xml.Linq;

internal sealed class BenchmarkNode : XmlNodeBase
{
    private readonly int m_NumberOfModels;

    public BenchmarkNode(string name, int numberOfModels) : base(name)
    {
        m_NumberOfModels = numberOfModels;
    }

    public override string ElementName
    {
        get { return StringTable.uzz(319316184); }
    }

    public override string NamespaceUri
    {
        get { return StringTable.uzz(319316169); }
    }

    public override XElement Serialize(Vector3 vector)
    {
        var element = base.Serialize(vector);
        // SetAttributeValue replaces any attribute with the same name that base.Serialize already
        // set, so the count always wins.
        element.SetAttributeValue(StringTable.uzz(319317132), m_NumberOfModels);
        return element;
    }
}
