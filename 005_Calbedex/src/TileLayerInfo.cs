/*
 * Describes one tile source and the map rectangle and resolution it covers, all parsed from XML.
 * The stored values are name, zoom, tile size, X and Y values, depth, format, an enabled flag and
 * an order. FromXml reads most fields from a child of the tile-map element and the corner points
 * from the tile-map element itself. FromXmlPair splits the fields between a range element and a
 * tile-map element. All three parsers compute ScaleInfo.Resolution with one formula: bounds width
 * divided by a size, times two to the power of the zoom.
 */
using System;
using System.Xml.Linq;

/// <summary>
/// タイルソースの情報を格納するクラス。
/// </summary>
internal sealed class TileLayerInfo
{
    public string Name;
    public int Zoom;
    public int TileX;
    public int TileSize;
    public int TileY;
    public int Depth;
    public string Format;
    public bool IsEnabled;
    public int Order;
    public ScaleInfo Scale;
    
    /// <summary>
    /// XmlElementからタイルソース情報を生成する。
    /// </summary>
    /// <param name="xelTileMap">XMLの要素。</param>
    /// <returns>生成されたタイルソース情報。</returns>
    public static TileLayerInfo FromXml(XElement xelTileMap)
    {
        // The child element and every attribute read below must be present. A missing one makes
        // .Value throw NullReferenceException, and a malformed number makes Parse throw
        // FormatException.
        XElement xelTilesInfo = xelTileMap.Element(ResourceStringCache.GetString(-1250837954));

        TileLayerInfo tileInfo = new TileLayerInfo();

        tileInfo.Name = xelTilesInfo.Attribute(ResourceStringCache.GetString(-1250841836)).Value;
        tileInfo.Zoom = int.Parse(xelTilesInfo.Attribute(ResourceStringCache.GetString(-1250837944)).Value, Culture.pzi);
        tileInfo.TileSize = int.Parse(xelTilesInfo.Attribute(ResourceStringCache.GetString(-1250837926)).Value, Culture.pzi);
        tileInfo.TileX = int.Parse(xelTilesInfo.Attribute(ResourceStringCache.GetString(-1250837909)).Value, Culture.pzi);
        tileInfo.TileY = int.Parse(xelTilesInfo.Attribute(ResourceStringCache.GetString(-1250837895)).Value, Culture.pzi);
        tileInfo.Depth = int.Parse(xelTilesInfo.Attribute(ResourceStringCache.GetString(-1250837879)).Value, Culture.pzi);
        tileInfo.Format = xelTilesInfo.Attribute(ResourceStringCache.GetString(-1250837864)).Value;
        // bool.Parse accepts "true" or "false" in any case, with surrounding whitespace; "1" or
        // "yes" throws.
        tileInfo.IsEnabled = bool.Parse(xelTilesInfo.Attribute(ResourceStringCache.GetString(-1250842741)).Value);
        tileInfo.Order = int.Parse(xelTilesInfo.Attribute(ResourceStringCache.GetString(-1250841019)).Value);
        // The corner points come from attributes of the outer element, not the child, and are
        // parsed by Point2.rrf.
        Point2 srcMin = Point2.rrf(xelTileMap.Attribute(ResourceStringCache.GetString(-1250841721)).Value);
        Point2 srcMax = Point2.rrf(xelTileMap.Attribute(ResourceStringCache.GetString(-1250841709)).Value);
        BoundingBox src = new BoundingBox(srcMin, srcMax);
        // srcMax.X - srcMin.X is a double, so the division does not truncate. For example, X from
        // 0 to 512 with TileSize 256 and Zoom 3 gives 512 / 256 * 8 = 16. A TileSize of 0 yields
        // Infinity, not an exception.
        double scale = (srcMax.X - srcMin.X) / tileInfo.TileSize * Math.Pow(2d, tileInfo.Zoom);
        tileInfo.Scale = new ScaleInfo(src, scale);

        return tileInfo;
    }

    public static TileLayerInfo FromXmlPair(XElement xelRange, XElement xelTileMap)
    {
        TileLayerInfo tileInfo = new TileLayerInfo();
        
        // Name, tile size, X, Y, depth, format and the enabled flag come from the tile-map
        // element. Zoom and bounds come from the range element. Order is not read and stays 0.
        tileInfo.Name = xelTileMap.Attribute(ResourceStringCache.GetString(-1250837848)).Value;
        tileInfo.Zoom = int.Parse(xelRange.Attribute(ResourceStringCache.GetString(-1250837969)).Value, Culture.pzi);
        tileInfo.TileSize = int.Parse(xelTileMap.Attribute(ResourceStringCache.GetString(-1250837830)).Value, Culture.pzi);
        tileInfo.TileX = int.Parse(xelTileMap.Attribute(ResourceStringCache.GetString(-1250837834)).Value, Culture.pzi);
        tileInfo.TileY = int.Parse(xelTileMap.Attribute(ResourceStringCache.GetString(-1250837821)).Value, Culture.pzi);
        tileInfo.Depth = int.Parse(xelTileMap.Attribute(ResourceStringCache.GetString(-1250837806)).Value, Culture.pzi);
        tileInfo.Format = xelTileMap.Attribute(ResourceStringCache.GetString(-1250837779)).Value;
        tileInfo.IsEnabled = bool.Parse(xelTileMap.Attribute(ResourceStringCache.GetString(-1250837763)).Value);
        // The four bound attributes and the zoom attribute use the same keys as the
        // ScaleInfo(XElement) constructor, so one range element can feed either path.
        Point2 min = new Point2(double.Parse(xelRange.Attribute(ResourceStringCache.GetString(-1250837522)).Value, Culture.pzi),
                         double.Parse(xelRange.Attribute(ResourceStringCache.GetString(-1250837510)).Value, Culture.pzi));
        Point2 max = new Point2(double.Parse(xelRange.Attribute(ResourceStringCache.GetString(-1250837514)).Value, Culture.pzi),
                         double.Parse(xelRange.Attribute(ResourceStringCache.GetString(-1250838014)).Value, Culture.pzi));
        BoundingBox src = new BoundingBox(min, max);
        // Same formula as FromXml. For example, X from 100 to 356 with TileSize 256 and Zoom 1
        // gives 256 / 256 * 2 = 2.
        double moersae = (max.X - min.X) / tileInfo.TileSize * Math.Pow(2d, (double)tileInfo.Zoom);
        tileInfo.Scale = new ScaleInfo(src, moersae);

        return tileInfo;
    }

    /// <summary>
    /// 座標変換情報を格納するクラス。
    /// </summary>
    public sealed class ScaleInfo
    {
        /// <summary>
        /// ソースの矩形。
        /// </summary>
        public BoundingBox Bounds;
        /// <summary>
        /// スケール。
        /// </summary>
        public double Resolution;

        public ScaleInfo(BoundingBox range, double スケール)
        {
            // Both values are stored as given, with no check that min lies below max.
            Bounds = range;
            Resolution = スケール;
        }

        public ScaleInfo(XElement xel)
        {
            Point2 min = new Point2(double.Parse(xel.Attribute(ResourceStringCache.GetString(-1250837522)).Value, Culture.pzi), double.Parse(xel.Attribute(ResourceStringCache.GetString(-1250837510)).Value, Culture.pzi));
            Point2 max = new Point2(double.Parse(xel.Attribute(ResourceStringCache.GetString(-1250837514)).Value, Culture.pzi), double.Parse(xel.Attribute(ResourceStringCache.GetString(-1250838014)).Value, Culture.pzi));
            int width = int.Parse(xel.Attribute(ResourceStringCache.GetString(-1250837986)).Value, Culture.pzi);
            int z = int.Parse(xel.Attribute(ResourceStringCache.GetString(-1250837969)).Value, Culture.pzi);


            Bounds = new BoundingBox(min, max);
            // A width attribute takes the place of a tile size. For example, X from -180 to 180
            // with width 256 and zoom 2 gives 360 / 256 * 4 = 5.625.
            Resolution = (max.X - min.X) / width * Math.Pow(2, z);
        }
    }
}
