/*
 * Builds a model configuration from XML: an extent from two vector attributes, style and layer
 * tables, a base count, an optional maximum count, and a flag set when a particular attribute
 * exists. Load reads the file and hands the parsed document to the constructor. GetStyleForLayer
 * then resolves a layer's indexed key into the style table.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.IO;


internal sealed class ModelConfig
{
    public readonly IReadOnlyDictionary<string, Style> Styles;
    public readonly IReadOnlyDictionary<string, XmlAttributeMap> Layers;
    public readonly BoundingBox3D Extent;
    public readonly uint BaseCount;
    public readonly uint MaxCount;
    public readonly bool HasOptionalFlag;

    public ModelConfig(XmlDocument doc)
    {
        var bimExportFormat = doc.SelectSingleNode(StringTable.uzz(319342268));
        var bridge = doc.SelectSingleNode(StringTable.uzz(319342248));
        // Both corners come from the same node whose children later become the layer table, so a
        // missing node or attribute throws here.
        Vector3 tr = Vector3.jrd(bridge.Attributes[StringTable.uzz(319343582)].Value);
        Vector3 tr1 = Vector3.jrd(bridge.Attributes[StringTable.uzz(319343562)].Value);
        bool includeSourceFile =
            doc.SelectSingleNode(StringTable.uzz(319342239))?.Attributes?[StringTable.uzz(319342332)] !=
            null;
        BaseCount = uint.Parse(bimExportFormat.Attributes[StringTable.uzz(319343151)].Value);
        Extent = new BoundingBox3D(tr, tr1);

        // ToDictionary throws if two styles share a cxf key, and likewise if two layer child
        // elements share a name.
        Styles = doc
            .SelectNodes(StringTable.uzz(319342312))
            .Cast<XmlNode>()
            .Select(ndo => new Style(ndo))
            .ToDictionary(style => style.cxf);
        Layers = bridge
            .ChildNodes
            .Cast<XmlNode>()
            .ToDictionary(nde => nde.Name, nde => new XmlAttributeMap(nde));

        HasOptionalFlag = includeSourceFile;

        // Without this attribute, MaxCount takes the largest uint value instead of being parsed.
        if (bimExportFormat.Attributes[StringTable.uzz(319342301)] != null)
        {
            MaxCount = uint.Parse(bimExportFormat.Attributes[StringTable.uzz(319342301)].Value);
        }
        else
        {
            MaxCount = uint.MaxValue;
        }
    }

    public static ModelConfig Load(string filePath)
    {
        XmlDocument doc = new XmlDocument();
        string text = File.ReadAllText(filePath);
        doc.LoadXml(text);
        ModelConfig transactionInfoFs = new ModelConfig(doc);
        return transactionInfoFs;
    }

    public XmlAttributeMap GetLayer(string key)
    {
        return Layers[key];
    }

    public Style GetStyleForLayer(string geometryName)
    {
        // Two lookups run in turn: layer name to attribute map, then that map's indexed key to a
        // style. A missing key in either step throws KeyNotFoundException.
        return Styles[Layers[geometryName].GetIndexedKey()];
    }
}
