/*
 * Reads a settings XML document into read-only lookups of shapes and layers, plus bounds,
 * revision, an optional limit and a legend flag, all fixed at construction. Load parses a file
 * with external resolution disabled, and the constructor picks values from nodes selected by
 * cached resource paths. Layers are keyed by element name and name a shape, which GetShape follows
 * through two lookups.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

internal sealed class SettingsDocument {
    public readonly IReadOnlyDictionary<string, Shape> shapesByName;
    public readonly IReadOnlyDictionary<string, Layer> layersByName;
    public readonly BoundingBox2 bounds;
    public readonly uint revision;
    public readonly uint limit;
    public readonly bool hasLegend;

    public SettingsDocument(XmlDocument document) {
        XmlNode rootNode = document.SelectSingleNode(ResourceStringCache.GetString(-1250842745));
        XmlNode layersNode = document.SelectSingleNode(ResourceStringCache.GetString(-1250842733));

        // No null checks are made, so a missing node or attribute here throws
        // NullReferenceException.
        Vector32 min = Vector32.Parse(layersNode.Attributes[ResourceStringCache.GetString(-1250841883)].Value);
        Vector32 max = Vector32.Parse(layersNode.Attributes[ResourceStringCache.GetString(-1250841871)].Value);

        // The flag is true only when that node exists and carries the attribute; the attribute's
        // value is ignored.
        bool legend = document.SelectSingleNode(ResourceStringCache.GetString(-1250842716))?.Attributes?[ResourceStringCache.GetString(-1250842681)] != null;

        revision = uint.Parse(rootNode.Attributes[ResourceStringCache.GetString(-1250841836)].Value);
        bounds = new BoundingBox2(min, max);

        // Duplicate shape names, like duplicate layer element names below, make ToDictionary throw
        // ArgumentException.
        shapesByName = document.SelectNodes(ResourceStringCache.GetString(-1250842669))
            .Cast<XmlNode>()
            .Select(node => new Shape(node))
            .ToDictionary(shape => shape.Name);

        layersByName = layersNode.ChildNodes
            .Cast<XmlNode>()
            .ToDictionary(node => node.Name, node => new Layer(node));

        hasLegend = legend;

        if (rootNode.Attributes[ResourceStringCache.GetString(-1250842650)] != null) {
            limit = uint.Parse(rootNode.Attributes[ResourceStringCache.GetString(-1250842650)].Value);
            return;
        }

        // Without the attribute, limit falls back to the largest uint.
        limit = uint.MaxValue;
    }

    public static SettingsDocument Load(string path) {
        XmlDocument document = new XmlDocument();
        // With no resolver, external entities and DTDs are not fetched during LoadXml.
        document.XmlResolver = null;
        document.LoadXml(File.ReadAllText(path));
        return new SettingsDocument(document);
    }

    public Layer GetLayer(string name) {
        return layersByName[name];
    }

    public Shape GetShape(string name) {
        // An unknown layer name, or a shape name missing from the shapes, throws
        // KeyNotFoundException.
        return shapesByName[layersByName[name].GetShapeName()];
    }
}
