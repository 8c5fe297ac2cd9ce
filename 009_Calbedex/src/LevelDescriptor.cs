/*
 * Builds tiled-map level descriptions from XML. One factory reads the level attributes from a
 * child element and the extent from the node itself; the other takes a separate geometry node and
 * level node. Both parse integers with the invariant culture, build a BoundingBox2 from the
 * minimum and maximum points, and derive a TileGeometry whose resolution is the extent width
 * divided by the column count and scaled by two to the power of the zoom level. TileGeometry can
 * also build itself from a geometry node with the same formula. A missing element or attribute
 * makes .Value throw a NullReferenceException, and malformed numbers make Parse throw.
 */
using System;
using System.Xml.Linq;

/// <summary>
/// Schema definition - level of a tiled map read from XML
/// </summary>
internal sealed class LevelDescriptor
{
    /// <summary>
    /// Fields are public and mutable. Order is set only by FromXml, so FromXmlPair leaves it at
    /// zero.
    /// </summary>
    public string LevelName;
    public int ZoomLevel;
    public int Rows;
    public int Columns;
    public int TileSize;
    public int BorderSize;
    public string Extension;
    public bool IsEnabled;
    public int Order;
    public TileGeometry Geometry;

    public static LevelDescriptor FromXml(XElement levelNode)
    {
        // Level attributes come from this child element, while the extent points come from
        // levelNode itself. A missing child leaves level null, and the first attribute read then
        // throws.
        XElement level = levelNode.Element(XName.Get(StringTable.Get(319347461)));

        LevelDescriptor scheme = new LevelDescriptor();
        scheme.LevelName = level.Attribute(XName.Get(StringTable.Get(319343151))).Value;
        scheme.ZoomLevel = int.Parse(level.Attribute(XName.Get(StringTable.Get(319347571))).Value, Culture.Invariant);
        scheme.Columns = int.Parse(level.Attribute(XName.Get(StringTable.Get(319347553))).Value, Culture.Invariant);
        scheme.Rows = int.Parse(level.Attribute(XName.Get(StringTable.Get(319347536))).Value, Culture.Invariant);
        scheme.TileSize = int.Parse(level.Attribute(XName.Get(StringTable.Get(319347522))).Value, Culture.Invariant);
        scheme.BorderSize = int.Parse(level.Attribute(XName.Get(StringTable.Get(319347634))).Value, Culture.Invariant);
        scheme.Extension = level.Attribute(XName.Get(StringTable.Get(319347619))).Value;
        scheme.IsEnabled = bool.Parse(level.Attribute(XName.Get(StringTable.Get(319342256))).Value);
        scheme.Order = int.Parse(level.Attribute(XName.Get(StringTable.Get(319344510))).Value);

        // Point2.Parse reads each corner from a single attribute value, unlike FromXmlPair, which
        // parses X and Y from four separate attributes.
        Point2 min = Point2.Parse(levelNode.Attribute(XName.Get(StringTable.Get(319343292))).Value);
        Point2 max = Point2.Parse(levelNode.Attribute(XName.Get(StringTable.Get(319343272))).Value);

        BoundingBox2 bounds = new BoundingBox2(min, max);
        // Division happens first: a width of 1000 with 4 columns at zoom level 2 gives 1000 / 4 *
        // 4 = 1000. The width is a double, so a non-zero width with zero columns gives infinity
        // rather than an exception.
        double resolution = (max.X - min.X) / scheme.Columns * Math.Pow(2.0, scheme.ZoomLevel);
        scheme.Geometry = new TileGeometry(bounds, resolution);

        return scheme;
    }

    /// <summary>
    /// Takes the zoom level and the four extent coordinates from geometryNode, and the name, grid
    /// size, tile settings and enabled flag from levelNode.
    /// </summary>
    public static LevelDescriptor FromXmlPair (XElement geometryNode, XElement levelNode)
    {
        LevelDescriptor scheme = new LevelDescriptor();
        scheme.LevelName = levelNode.Attribute(XName.Get(StringTable.Get(319347603))).Value;
        scheme.ZoomLevel = int.Parse(geometryNode.Attribute(XName.Get(StringTable.Get(319347476))).Value, Culture.Invariant);
        scheme.Columns = int.Parse(levelNode.Attribute(XName.Get(StringTable.Get(319347585))).Value, Culture.Invariant);
        scheme.Rows = int.Parse(levelNode.Attribute(XName.Get(StringTable.Get(319347597))).Value, Culture.Invariant);
        scheme.TileSize = int.Parse(levelNode.Attribute(XName.Get(StringTable.Get(319347704))).Value, Culture.Invariant);
        scheme.BorderSize = int.Parse(levelNode.Attribute(XName.Get(StringTable.Get(319347689))).Value, Culture.Invariant);
        scheme.Extension = levelNode.Attribute(XName.Get(StringTable.Get(319347670))).Value;
        scheme.IsEnabled = bool.Parse(levelNode.Attribute(XName.Get(StringTable.Get(319347654))).Value);

        // The TileGeometry constructor that takes an XElement reads the same four coordinate
        // attributes.
        Point2 min = new Point2(double.Parse(geometryNode.Attribute(XName.Get(StringTable.Get(319347413))).Value, Culture.Invariant), double.Parse(geometryNode.Attribute(XName.Get(StringTable.Get(319347393))).Value, Culture.Invariant));
        Point2 max = new Point2(double.Parse(geometryNode.Attribute(XName.Get(StringTable.Get(319347405))).Value, Culture.Invariant), double.Parse(geometryNode.Attribute(XName.Get(StringTable.Get(319347513))).Value, Culture.Invariant));

        BoundingBox2 bounds = new BoundingBox2(min, max);
        double resolution = (max.X - min.X) / scheme.Columns * Math.Pow(2.0, scheme.ZoomLevel);
        scheme.Geometry = new TileGeometry(bounds, resolution);

        return scheme;
    }

    /// <summary>
    /// Schema definition - extent and resolution of a level
    /// </summary>
    public sealed class TileGeometry
    {
        /// <summary>
        /// Holds the whole extent box built from both corners, not a single point.
        /// </summary>
        public BoundingBox2 Origin;
        public double Resolution;

        public TileGeometry(BoundingBox2 origin, double resolution)
        {
            Origin = origin;
            Resolution = resolution;
        }

        /// <summary>
        /// Unlike FromXmlPair, this reads the column count from geometryNode itself, using a key
        /// that neither factory uses.
        /// </summary>
        public TileGeometry(XElement geometryNode)
        {
            Point2 min = new Point2(double.Parse(geometryNode.Attribute(XName.Get(StringTable.Get(319347413))).Value, Culture.Invariant), double.Parse(geometryNode.Attribute(XName.Get(StringTable.Get(319347393))).Value, Culture.Invariant));
            Point2 max = new Point2(double.Parse(geometryNode.Attribute(XName.Get(StringTable.Get(319347405))).Value, Culture.Invariant), double.Parse(geometryNode.Attribute(XName.Get(StringTable.Get(319347513))).Value, Culture.Invariant));
            int columns = int.Parse(geometryNode.Attribute(XName.Get(StringTable.Get(319347493))).Value, Culture.Invariant);
            int zoomLevel = int.Parse(geometryNode.Attribute(XName.Get(StringTable.Get(319347476))).Value, Culture.Invariant);

            Origin = new BoundingBox2(min, max);
            Resolution = (max.X - min.X) / columns * Math.Pow(2.0, zoomLevel);
        }
    }
}
