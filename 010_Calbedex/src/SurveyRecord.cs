/*
 * Builds SurveyRecord objects from XML attributes, mostly parsed with Culture.Invariant, and
 * derives a SurveyPosition from two corner points. FromElement takes the settings from a child
 * element of root and the corners from root itself. FromElements reads the settings from root and
 * the zoom and corners from primaryTile. Both factories, and the XElement constructor of
 * SurveyPosition, compute scale as the corner width divided by the count, times 2 to the power of
 * the zoom.
 */
using System;
using System.Xml.Linq;

internal sealed class SurveyRecord
{
    public string Label;
    public int Zoom;
    public int Offset;
    public int Count;
    public int Rank;
    public int Level;
    public string Tag;
    public bool IsActive;
    public int Sequence;
    /// <summary>
    /// Holds the bounding box and the derived scale; it stays null until a factory sets it.
    /// </summary>
    public SurveyPosition Position;

    public static SurveyRecord FromElement(XElement root)
    {
        // Element returns null when the child is absent, and the first Attribute call on it then
        // throws NullReferenceException. A missing attribute throws the same way when its Value is
        // read.
        var tile = root.Element(StringResolver.ResolveString(194117864));

        var record = new SurveyRecord();

        record.Label = tile.Attribute(StringResolver.ResolveString(194122178)).Value;
        // int.Parse throws FormatException on non-numeric text and OverflowException outside the
        // Int32 range, so one bad attribute aborts the whole record.
        record.Zoom = int.Parse(tile.Attribute(StringResolver.ResolveString(194117790)).Value, Culture.Invariant);
        record.Count = int.Parse(tile.Attribute(StringResolver.ResolveString(194117772)).Value, Culture.Invariant);
        record.Offset = int.Parse(tile.Attribute(StringResolver.ResolveString(194117821)).Value, Culture.Invariant);
        record.Rank = int.Parse(tile.Attribute(StringResolver.ResolveString(194117807)).Value, Culture.Invariant);
        record.Level = int.Parse(tile.Attribute(StringResolver.ResolveString(194117727)).Value, Culture.Invariant);
        record.Tag = tile.Attribute(StringResolver.ResolveString(194117710)).Value;
        // bool.Parse accepts True or False in any letter case, with surrounding whitespace, and
        // throws on anything else, such as 1 or yes.
        record.IsActive = bool.Parse(tile.Attribute(StringResolver.ResolveString(194125149)).Value);
        record.Sequence = int.Parse(tile.Attribute(StringResolver.ResolveString(194122899)).Value);

        // Here the corners come from root, not from the tile element, and Point2D.Parse parses
        // each one whole.
        Point2D min = Point2D.Parse(root.Attribute(StringResolver.ResolveString(194122065)).Value);
        Point2D max = Point2D.Parse(root.Attribute(StringResolver.ResolveString(194122053)).Value);
        var bounds = new BoundingBox2(min, max);
        // Count and Zoom must be parsed before this line. Example: min.X 0, max.X 512, Count 256,
        // Zoom 2 gives 512 / 256 * 4 = 8.
        double scale = (max.X - min.X) / record.Count * Math.Pow(2d, record.Zoom);
        record.Position = new SurveyPosition(bounds, scale);

        return record;
    }

    public static SurveyRecord FromElements(
        XElement primaryTile,
        XElement root)
    {
        // Sequence is not read here, so records built this way keep Sequence 0.
        var record = new SurveyRecord();
        // Unlike FromElement, every setting except Zoom comes from root itself; Zoom comes from
        // primaryTile.
        record.Label = root.Attribute(StringResolver.ResolveString(194117758)).Value;
        record.Zoom = int.Parse(primaryTile.Attribute(StringResolver.ResolveString(194117881)).Value, Culture.Invariant);
        record.Count = int.Parse(root.Attribute(StringResolver.ResolveString(194117740)).Value, Culture.Invariant);
        record.Offset = int.Parse(root.Attribute(StringResolver.ResolveString(194117728)).Value, Culture.Invariant);
        record.Rank = int.Parse(root.Attribute(StringResolver.ResolveString(194117653)).Value, Culture.Invariant);
        record.Level = int.Parse(root.Attribute(StringResolver.ResolveString(194117636)).Value, Culture.Invariant);
        record.Tag = root.Attribute(StringResolver.ResolveString(194117691)).Value;
        record.IsActive = bool.Parse(root.Attribute(StringResolver.ResolveString(194117675)).Value);

        // The corners are read as separate X and Y attributes and parsed with Culture.Invariant, so the
        // decimal separator does not depend on the machine's locale.
        var min = new Point2D(
            double.Parse(primaryTile.Attribute(StringResolver.ResolveString(194117944)).Value, Culture.Invariant),
            double.Parse(primaryTile.Attribute(StringResolver.ResolveString(194117932)).Value, Culture.Invariant));
        var max = new Point2D(
            double.Parse(primaryTile.Attribute(StringResolver.ResolveString(194117920)).Value, Culture.Invariant),
            double.Parse(primaryTile.Attribute(StringResolver.ResolveString(194117844)).Value, Culture.Invariant));
        var bounds = new BoundingBox2(min, max);
        // Same scale formula as FromElement, but the width comes from the corners read from
        // primaryTile.
        double scale = (max.X - min.X) / record.Count * Math.Pow(2d, record.Zoom);
        record.Position = new SurveyPosition(bounds, scale);

        return record;
    }

    public sealed class SurveyPosition
    {
        public BoundingBox2 Location;
        public double Scale;

        public SurveyPosition(BoundingBox2 location, double scale)
        {
            Location = location;
            Scale = scale;
        }

        /// <summary>
        /// Reads the same corner and zoom attributes as FromElements, plus a count attribute, all
        /// from this one element. A position can therefore be rebuilt without a SurveyRecord, and
        /// its scale uses this element's count rather than a record's Count.
        /// </summary>
        public SurveyPosition(XElement element)
        {
            var min = new Point2D(
                double.Parse(element.Attribute(StringResolver.ResolveString(194117944)).Value, Culture.Invariant),
                double.Parse(element.Attribute(StringResolver.ResolveString(194117932)).Value, Culture.Invariant));
            var max = new Point2D(
                double.Parse(element.Attribute(StringResolver.ResolveString(194117920)).Value, Culture.Invariant),
                double.Parse(element.Attribute(StringResolver.ResolveString(194117844)).Value, Culture.Invariant));
            int count = int.Parse(element.Attribute(StringResolver.ResolveString(194117832)).Value, Culture.Invariant);
            int zoom = int.Parse(element.Attribute(StringResolver.ResolveString(194117881)).Value, Culture.Invariant);

            Location = new BoundingBox2(min, max);
            // Example: a width of 1024, count 256 and zoom 0 give 1024 / 256 * 1 = 4.
            Scale = (max.X - min.X) / count * Math.Pow(2d, zoom);
        }
    }
}
