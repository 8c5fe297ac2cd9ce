/*
 * Turns an XML vector drawing into flat lists of drawable path and text elements, reads a map
 * description document, and maps view levels to document records. ParseElements walks the XML tree
 * recursively: group elements fold their optional matrix and clip into a Transform that is passed
 * to their children, while path and text elements become PathElement and TextElement entries that
 * ApplyStyle then tags with a style. A LayerOptions entry found in the view's object table
 * replaces the options passed down and can pin text to an anchor point. Transform holds a
 * six-value affine matrix plus an optional clip box or clip polylines taken from its parent.
 * MapDocument.Load and Parse build the extent, metadata and the optional header, tile, image and
 * footer sections from a root element.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

internal sealed partial class LayerParser
{
    /// <summary>
    /// Recursive entry point that returns every element produced under this node, in document
    /// order. The transform and options arguments carry state from enclosing groups. The view is
    /// shared across the whole walk and is written to, through IsOverlay and through the anchor
    /// points of its LayerOptions.
    /// </summary>
    internal static List<LayerParser.Element2> ParseElements(XElement element, LayerParser.Transform transform, ViewState view, StyleSheet styles, TileSet tiles, Dictionary<string, Glyph> glyphs, Context context, string directory, ViewState.LayerOptions options)
    {
        // A missing id attribute becomes an empty string, so the object-table and style lookups
        // below simply miss instead of failing.
        string id = element.Attribute(StringResolver.ResolveString(194173843)) != null ? element.Attribute(StringResolver.ResolveString(194173843)).Value : string.Empty;

        object entry;
        // Only a LayerOptions entry replaces the inherited options. Any other entry type under the
        // same id leaves them as they were and is used later by ApplyStyle.
        if (view.Objects.TryGetValue(id, out entry) && entry is ViewState.LayerOptions)
        {
            options = (ViewState.LayerOptions)entry;
            if (options.Anchor != null)
            {
                // The anchor is expected as "x,y" in invariant-culture numbers. It is mapped
                // through the current transform, and then Y is flipped against the view height, so
                // with Height 100 a transformed Y of 30 becomes 70.
                string[] parts = options.Anchor.Split(',');
                Point2D anchor = new Point2D(double.Parse(parts[0], CultureInfo.InvariantCulture), double.Parse(parts[1], CultureInfo.InvariantCulture));
                // The result is written onto the shared options object, so every text element
                // below that uses these options sees the same AnchorPoint.
                options.AnchorPoint = transform.TransformPoint(anchor);
                options.AnchorPoint.Y = view.Height - options.AnchorPoint.Y;
            }
        }

        List<LayerParser.Element2> result = new List<LayerParser.Element2>();
        string elementName = element.Name.LocalName;

        if (elementName == StringResolver.ResolveString(194206913))
        {
            // This is overwritten by every group visited, so after the walk the flag reflects the
            // last group reached.
            view.IsOverlay = id.Length > 0 && id.EndsWith(StringResolver.ResolveString(194206953));

            XAttribute clipAttribute = element.Attribute(StringResolver.ResolveString(194206946));
            string clipPath = clipAttribute != null ? clipAttribute.Value : null;
            XAttribute transformAttribute = element.Attribute(StringResolver.ResolveString(194206869));
            string matrix = transformAttribute != null ? transformAttribute.Value : null;

            // A new Transform is created only when the group has its own clip or matrix. Otherwise
            // children reuse the parent's transform object unchanged.
            if (clipPath != null || matrix != null)
            {
                transform = new LayerParser.Transform(matrix, clipPath, transform);
            }

            foreach (XElement child in element.Elements())
            {
                // Children get the possibly replaced options, so a group's LayerOptions apply to
                // everything nested below it until a deeper entry replaces them.
                result.AddRange(ParseElements(child, transform, view, styles, tiles, glyphs, context, directory, options));
            }
        }
        else if (elementName == StringResolver.ResolveString(194206966))
        {
            // Nullable values record which properties the element actually set. An absent
            // attribute stays null and is passed to PathElement that way.
            int? strokeColor = null;
            int? fillColor = null;
            double? strokeWidth = null;
            bool? closed = null;

            XAttribute fillAttribute = element.Attribute(StringResolver.ResolveString(194206851));
            XElement patternElement = null;
            if (element.HasElements)
            {
                foreach (XElement child in element.Elements())
                {
                    // If several children match, the last one is kept.
                    if (child.Name.LocalName == StringResolver.ResolveString(194206902))
                    {
                        patternElement = child;
                    }
                }
            }

            XAttribute strokeAttribute = element.Attribute(StringResolver.ResolveString(194206886));
            XAttribute dataAttribute = element.Attribute(StringResolver.ResolveString(194206811));
            XAttribute widthAttribute = element.Attribute(StringResolver.ResolveString(194206798));
            XAttribute closedAttribute = element.Attribute(StringResolver.ResolveString(194206836));

            TileSet.TileFile image = null;
            if (fillAttribute != null)
            {
                // A fill that does not start with the resolved prefix is read as a hex colour
                // after its first character, so a value like "#FF0000" gives 0xFF0000.
                if (!fillAttribute.Value.StartsWith(StringResolver.ResolveString(194205494)))
                {
                    fillColor = int.Parse(fillAttribute.Value.Substring(1), NumberStyles.AllowHexSpecifier);
                }
                else if (fillAttribute.Value.StartsWith(StringResolver.ResolveString(194206749)))
                {
                    // A tile-reference fill has both resolved markers stripped, and the remainder
                    // is used as the key into the tile set.
                    string key = fillAttribute.Value.Replace(StringResolver.ResolveString(194206749), string.Empty).Replace(StringResolver.ResolveString(194205486), string.Empty);
                    if (!tiles.Files.TryGetValue(key, out image))
                    {
                        image = null;
                    }
                    else
                    {
                        // When an image fill is found, the colour is forced to white.
                        fillColor = 0xFFFFFF;
                        // Image bytes are loaded lazily and cached on the shared TileFile, so
                        // later paths that reference the same key do not read the file again.
                        if (image.Data == null && File.Exists(image.Path))
                        {
                            image.Data = File.ReadAllBytes(image.Path);
                        }
                        // Data under 10 bytes is discarded, so the element is built with no image
                        // bytes.
                        if (image.Data != null && image.Data.Length < 10)
                        {
                            image.Data = null;
                        }
                    }
                }
            }
            else if (patternElement != null)
            {
                // Only the first child with the matching name and source attribute is used,
                // because of the break below.
                foreach (XElement child in patternElement.Elements())
                {
                    if (child.Name.LocalName == StringResolver.ResolveString(194195103) && child.Attribute(StringResolver.ResolveString(194195080)) != null)
                    {
                        fillColor = 0xFFFFFF;
                        image = new TileSet.TileFile();
                        // Forward slashes become backslashes, and leading and trailing separators
                        // are trimmed before the path is combined with the document directory.
                        string relativePath = child.Attribute(StringResolver.ResolveString(194195080)).Value.Replace('/', '\\').Trim('/', '\\');
                        image.Path = Path.Combine(directory, relativePath);
                        // The file is read only when the combined path resolves inside the
                        // document directory.
                        if (image.Data == null && IsInsideDirectory(directory, image.Path) && File.Exists(image.Path))
                        {
                            image.Data = File.ReadAllBytes(image.Path);
                        }
                        if (image.Data != null && image.Data.Length < 10)
                        {
                            image.Data = null;
                        }
                        break;
                    }
                }
            }

            if (strokeAttribute != null)
            {
                strokeColor = int.Parse(strokeAttribute.Value.Substring(1), NumberStyles.AllowHexSpecifier);
            }
            // A width without a stroke colour is ignored. The width is scaled by the transform's
            // mean axis scale, so width 1.5 under a matrix with axis scales 2 and 4 becomes 4.5.
            if (widthAttribute != null && strokeColor.HasValue)
            {
                strokeWidth = double.Parse(widthAttribute.Value, CultureInfo.InvariantCulture) * transform.AverageScale();
            }
            if (closedAttribute != null)
            {
                string closedValue = closedAttribute.Value;
                // A present closed attribute gives true only for either of two resolved values,
                // and false for anything else. An absent attribute leaves it null.
                closed = closedValue == StringResolver.ResolveString(194206724) || closedValue == StringResolver.ResolveString(194206776);
            }

            // Path data starting with the resolved prefix produces no element, and the still-empty
            // list is returned.
            if (dataAttribute.Value.StartsWith(StringResolver.ResolveString(194205494)))
            {
                return result;
            }

            result.Add(new LayerParser.PathElement(strokeColor, fillColor, strokeWidth, closed, image != null ? image.Data : null, dataAttribute.Value, transform));
            // result holds only this element at this point, so index 0 is the path just added.
            ApplyStyle(result[0], id, view, styles);
        }
        else if (elementName == StringResolver.ResolveString(194123360))
        {
            string text = element.Attribute(StringResolver.ResolveString(194206767)).Value;

            int color = 0;
            XAttribute colorAttribute = element.Attribute(StringResolver.ResolveString(194206851));
            // The fill becomes the text colour only when it starts with the resolved prefix.
            // Otherwise the colour stays 0.
            if (colorAttribute != null && colorAttribute.Value.StartsWith(StringResolver.ResolveString(194207707)))
            {
                color = int.Parse(colorAttribute.Value.Substring(1), NumberStyles.AllowHexSpecifier);
            }

            string fontName = null;
            // Only the file name part of the font reference is kept, and ResolveFontFile may swap
            // it for a bold or italic variant key.
            string fontFile = Path.GetFileName(element.Attribute(StringResolver.ResolveString(194207699)).Value);
            fontFile = ResolveFontFile(fontFile, options, glyphs);
            byte[] fontData = null;
            Glyph glyph;
            if (!string.IsNullOrEmpty(fontFile))
            {
                glyphs.TryGetValue(fontFile, out glyph);
                fontData = glyph != null ? glyph.Data : null;
                // If no glyph is registered under the name, the file name itself is used as the
                // font name and no font bytes are passed.
                fontName = glyph == null ? fontFile : glyphs[fontFile].Name;
            }

            // The size attribute is multiplied by this fixed factor and then by the transform's Y
            // scale.
            float size = 0.869f;
            size *= float.Parse(element.Attribute(StringResolver.ResolveString(194207681)).Value, CultureInfo.InvariantCulture);

            Point2D position = new Point2D(
                float.Parse(element.Attribute(StringResolver.ResolveString(194207723)).Value, CultureInfo.InvariantCulture),
                float.Parse(element.Attribute(StringResolver.ResolveString(194207641)).Value, CultureInfo.InvariantCulture));

            // A text-level matrix is composed onto the enclosing transform. It is used only for
            // position, rotation and scale here, while TextElement receives the enclosing
            // transform.
            LayerParser.Transform textTransform = element.Attribute(StringResolver.ResolveString(194206869)) != null
                ? new LayerParser.Transform(element.Attribute(StringResolver.ResolveString(194206869)).Value, null, transform)
                : transform;

            position = textTransform.TransformPoint(position);
            float rotation = (float)textTransform.Rotation();
            size *= (float)textTransform.ScaleY();
            // Aspect is ScaleX over ScaleY, so a matrix with axis scales 2 and 1 yields 2.
            float aspect = (float)textTransform.ScaleX() / (float)textTransform.ScaleY();

            FilterCriteria.Alignment alignment = FilterCriteria.Alignment.None;
            bool bold = false;
            bool italic = false;
            bool underline = false;
            if (options != null)
            {
                string align = options.TextAlign;
                // Any value other than the two recognised ones leaves the alignment at None.
                if (align != StringResolver.ResolveString(194207631))
                {
                    if (align == StringResolver.ResolveString(194207618))
                    {
                        alignment = FilterCriteria.Alignment.Center;
                    }
                    else if (align == StringResolver.ResolveString(194207670))
                    {
                        alignment = FilterCriteria.Alignment.Right;
                    }
                }

                bold = options.Bold;
                italic = options.Italic;
                underline = options.Underline;
                // An anchor replaces the computed position with the point stored when the options
                // were resolved.
                if (options.Anchor != null)
                {
                    position = options.AnchorPoint;
                }
            }

            // Bit 1 marks bold and bit 2 marks italic. These bits come only from the element's own
            // style attribute, while the options only set the flags.
            int fontStyle = 0;
            XAttribute styleAttribute = element.Attribute(StringResolver.ResolveString(194207659));
            if (styleAttribute != null && styleAttribute.Value == StringResolver.ResolveString(194207570))
            {
                fontStyle |= 1;
                bold = true;
            }
            if (styleAttribute != null && styleAttribute.Value == StringResolver.ResolveString(194207615))
            {
                fontStyle |= 2;
                italic = true;
            }

            // Y is negated for every text element, including anchored ones.
            position.Y *= -1d;
            result.Add(new LayerParser.TextElement(position, rotation, size, aspect, alignment, color, fontName, bold, italic, underline, text, transform, directory, fontData, fontStyle));
            ApplyStyle(result[0], id, view, styles);
        }

        return result;
    }

    /// <summary>
    /// Reports whether path resolves to a location under directory. An empty directory means the
    /// current directory.
    /// </summary>
    private static bool IsInsideDirectory(string directory, string path)
    {
        try
        {
            string root = Path.GetFullPath(string.IsNullOrEmpty(directory) ? "." : directory);
            // A trailing separator is added so that a sibling such as "data2" does not count as
            // inside "data".
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            // The comparison ignores case. Any exception from path resolution, such as an invalid
            // path, gives false.
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Prefers styled font variants when they exist in the glyph table. The bold suffix is inserted
    /// before the extension first, and the italic suffix is then added to whichever name won. So a
    /// bold and italic request can reach a combined variant, and it falls back to a single-style
    /// name or the original name when the longer key is absent.
    /// </summary>
    private static string ResolveFontFile(string fileName, ViewState.LayerOptions options, Dictionary<string, Glyph> glyphs)
    {
        string extension = Path.GetExtension(fileName);
        if (options != null && options.Bold)
        {
            string boldName = fileName.Substring(0, fileName.Length - extension.Length) + StringResolver.ResolveString(194193879) + extension;
            if (glyphs.ContainsKey(boldName))
            {
                fileName = boldName;
            }
        }
        if (options != null && options.Italic)
        {
            string italicName = fileName.Substring(0, fileName.Length - extension.Length) + StringResolver.ResolveString(194194977) + extension;
            if (glyphs.ContainsKey(italicName))
            {
                fileName = italicName;
            }
        }
        return fileName;
    }

    /// <summary>
    /// Always resets the style to index -1 and an empty name first, so an element with no matching
    /// entry carries those defaults.
    /// </summary>
    internal static void ApplyStyle(LayerParser.Element2 element, string id, ViewState view, StyleSheet styles)
    {
        element.StyleIndex = -1;
        element.StyleName = string.Empty;
        if (styles != null && view.Objects.ContainsKey(id))
        {
            // Only ObjectInfo entries carry style keys. A LayerOptions entry under the same id
            // leaves the defaults in place.
            ViewState.ObjectInfo info = view.Objects[id] as ViewState.ObjectInfo;
            if (info != null && styles.Styles.ContainsKey(info.StyleKey))
            {
                Dictionary<string, string> style = styles.Styles[info.StyleKey];
                if (style.ContainsKey(StringResolver.ResolveString(194207590)))
                {
                    // The index is parsed with the current culture, and a non-numeric value
                    // throws.
                    element.StyleIndex = int.Parse(style[StringResolver.ResolveString(194207590)]);
                }
                if (style.ContainsKey(StringResolver.ResolveString(194207519)))
                {
                    element.StyleName = style[StringResolver.ResolveString(194207519)];
                }
            }
        }
    }

    /// <summary>
    /// Base for drawable elements. Subclasses implement the list-filling Emit, and the overloads
    /// here either allocate the list or derive the depth from Depth.
    /// </summary>
    public abstract class Element2
    {
        public int StyleIndex;
        public string StyleName;
        public int Depth;

        public abstract void Emit(List<SegmentBase> segments, int depth, int layer);

        public Element2(int depth)
        {
            Depth = depth;
        }

        public List<SegmentBase> Emit(int depth, int layer)
        {
            List<SegmentBase> segments = new List<SegmentBase>();
            Emit(segments, depth, layer);
            return segments;
        }

        /// <summary>
        /// The bool parameter selects this overload over Emit(int depth, int layer), so the
        /// argument types decide whether layer comes first or second.
        /// </summary>
        public List<SegmentBase> Emit(int layer, bool raised)
        {
            List<SegmentBase> segments = new List<SegmentBase>();
            Emit(segments, layer, raised);
            return segments;
        }

        public void Emit(List<SegmentBase> segments, int layer, bool raised)
        {
            int depth = Depth;
            if (raised)
            {
                // Raising pushes the element above ordinary depths, so Depth 3 becomes 3 + 1 + 256
                // + 65536 = 65796. The Max clamps a sum below zero to 0.
                depth = Math.Max(0, depth + 1 + 256 + 65536);
            }
            Emit(segments, depth, layer);
        }
    }

    /// <summary>
    /// Affine transform stored as [a, b, c, d, e, f], mapping (x, y) to (a·x + c·y + e, b·x + d·y +
    /// f). Bounds and Paths hold at most one kind of clip produced by a given clip path, and a
    /// transform without its own clip shares its parent's clip.
    /// </summary>
    public sealed class Transform
    {
        public double[] Matrix;
        public BoundingBox2 Bounds;
        public List<List<Point2D>> Paths;

        public Transform()
        {
            Matrix = new double[] { 1d, 0d, 0d, 1d, 0d, 0d };
        }

        public Transform(string matrix, string clipPath = null, LayerParser.Transform parent = null)
        {
            double[] local = new double[] { 1d, 0d, 0d, 1d, 0d, 0d };
            if (matrix != null)
            {
                // Values are comma-separated. If any of them parses to NaN, the identity matrix is
                // kept for the local part.
                double[] values = matrix.Split(',').Select(ParseNumber).ToArray();
                if (!values.Contains(double.NaN))
                {
                    local = values;
                }
            }

            if (parent == null)
            {
                Matrix = local;
            }
            else
            {
                // The local matrix is applied first and the parent's second. For example, a parent
                // translate [1,0,0,1,10,20] with a local scale [2,0,0,2,0,0] gives
                // [2,0,0,2,10,20], which maps (1,1) to (12,22).
                double[] outer = parent.Matrix;
                Matrix = new double[6];
                Matrix[0] = outer[0] * local[0] + outer[2] * local[1];
                Matrix[1] = outer[1] * local[0] + outer[3] * local[1];
                Matrix[2] = outer[0] * local[2] + outer[2] * local[3];
                Matrix[3] = outer[1] * local[2] + outer[3] * local[3];
                Matrix[4] = outer[0] * local[4] + outer[2] * local[5] + outer[4];
                Matrix[5] = outer[1] * local[4] + outer[3] * local[5] + outer[5];
            }

            if (clipPath == null)
            {
                // Without its own clip, the transform shares the parent's clip box and polylines
                // by reference.
                Bounds = parent != null ? parent.Bounds : null;
                Paths = parent != null ? parent.Paths : null;
                return;
            }

            Bounds = null;
            // The clip path is parsed under the parent transform, not the new one.
            LayerParser.PathElement clip = new LayerParser.PathElement(null, null, null, null, null, clipPath, parent);
            if (clip.Polylines.Count <= 0 || clip.Polylines[0].Count <= 0)
            {
                // An empty clip leaves both Bounds and Paths null, so no clip from the parent is
                // kept.
                return;
            }

            // A first polyline of exactly four points is treated as a box. It is intersected with
            // any parent box, and Paths stays null.
            if (clip.Polylines[0].Count == 4)
            {
                BoundingBox2 box = clip.GetBounds();
                if (parent != null && parent.Bounds != null)
                {
                    box.Min.X = Math.Max(box.Min.X, parent.Bounds.Min.X);
                    box.Min.Y = Math.Max(box.Min.Y, parent.Bounds.Min.Y);
                    box.Max.X = Math.Min(box.Max.X, parent.Bounds.Max.X);
                    box.Max.Y = Math.Min(box.Max.Y, parent.Bounds.Max.Y);
                }
                Bounds = box;
                return;
            }

            Paths = clip.Polylines;
        }

        /// <summary>
        /// Parses one matrix value with invariant culture. Several resolved spellings map to NaN or
        /// the infinities, and anything else falls to double.Parse, which throws on unreadable
        /// text.
        /// </summary>
        private static double ParseNumber(string text)
        {
            double result;
            if (double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out result))
            {
                return result;
            }

            string upper = text.ToUpper();
            if (upper == StringResolver.ResolveString(194207081) || upper == StringResolver.ResolveString(194206989) || upper == StringResolver.ResolveString(194207037))
            {
                return double.NaN;
            }
            if (upper == StringResolver.ResolveString(194207007) || upper == StringResolver.ResolveString(194207021))
            {
                return double.NegativeInfinity;
            }
            if (upper == StringResolver.ResolveString(194206941) || upper == StringResolver.ResolveString(194206930))
            {
                return double.PositiveInfinity;
            }
            return double.Parse(text);
        }

        public Point2D TransformPoint(Point2D point)
        {
            return new Point2D(point.X * Matrix[0] + point.Y * Matrix[2] + Matrix[4], point.X * Matrix[1] + point.Y * Matrix[3] + Matrix[5]);
        }

        /// <summary>
        /// Averages two angle estimates and negates the result, in radians. For a pure rotation
        /// [cos θ, sin θ, −sin θ, cos θ], both estimates equal θ, so the method returns −θ.
        /// </summary>
        public double Rotation()
        {
            return -(Math.Atan2(Matrix[1], Matrix[3]) + Math.Atan2(-Matrix[2], Matrix[0])) * 0.5;
        }

        /// <summary>
        /// Mean of the two axis scales computed by ScaleX and ScaleY. For [2,0,0,4,…] that is (2 +
        /// 4) / 2 = 3.
        /// </summary>
        public double AverageScale()
        {
            return (Math.Sqrt(Matrix[0] * Matrix[0] + Matrix[2] * Matrix[2]) + Math.Sqrt(Matrix[1] * Matrix[1] + Matrix[3] * Matrix[3])) * 0.5;
        }

        public double MinScale()
        {
            return Math.Min(Math.Sqrt(Matrix[0] * Matrix[0] + Matrix[2] * Matrix[2]), Math.Sqrt(Matrix[1] * Matrix[1] + Matrix[3] * Matrix[3]));
        }

        public double ScaleX()
        {
            return Math.Sqrt(Matrix[0] * Matrix[0] + Matrix[2] * Matrix[2]);
        }

        public double ScaleY()
        {
            return Math.Sqrt(Matrix[1] * Matrix[1] + Matrix[3] * Matrix[3]);
        }
    }
}

/// <summary>
/// Map description read from an XML root that must carry the extent-minimum attribute. The other
/// sections stay null when their child elements are absent.
/// </summary>
internal sealed class MapDocument
{
    public BoundingBox2 Extent;
    public SurveyRecord Metadata;
    public MapDocument.HeaderInfo Header;
    public MapDocument.TileInfo Tiles;
    public string ImagePath;
    public MapDocument.FooterInfo Footer;

    public static MapDocument Load(string path)
    {
        // Loading reads the whole file, and a root without the required attribute yields null
        // instead of a document.
        XElement root = XElement.Load(path);
        if (root == null || root.Attribute(StringResolver.ResolveString(194122065)) == null)
        {
            return null;
        }
        return Parse(root, path);
    }

    public static MapDocument Parse(XElement root, string path)
    {
        if (root?.Attribute(StringResolver.ResolveString(194122065)) == null)
        {
            return null;
        }

        // All integer fields in the sections are parsed with this shared number format.
        NumberFormatInfo format = Culture.NumberFormat;
        MapDocument document = new MapDocument();
        Point2D min = Point2D.Parse(root.Attribute(StringResolver.ResolveString(194122065)).Value);
        Point2D max = Point2D.Parse(root.Attribute(StringResolver.ResolveString(194122053)).Value);
        document.Extent = new BoundingBox2(min, max);
        document.Metadata = SurveyRecord.FromElement(root);

        XElement header = root.Element(StringResolver.ResolveString(194122105));
        if (header != null)
        {
            document.Header = new MapDocument.HeaderInfo(header, format);
        }

        XElement tiles = root.Element(StringResolver.ResolveString(194123398));
        if (tiles != null)
        {
            document.Tiles = new MapDocument.TileInfo(tiles, format);
        }

        // The image path is resolved only when a source path is known, because it is relative to
        // that file.
        if (path != null)
        {
            XElement image = root.Element(StringResolver.ResolveString(194122099));
            if (image != null)
            {
                document.ImagePath = ResolveRelativePath(path, image.Attribute(StringResolver.ResolveString(194122083)).Value);
            }
        }

        XElement footer = root.Element(StringResolver.ResolveString(194122006));
        if (footer != null)
        {
            document.Footer = new MapDocument.FooterInfo(footer, format);
        }

        return document;
    }

    /// <summary>
    /// Splits the base path on '/' and drops its last segment, then walks the relative parts. A
    /// part equal to the resolved token removes one segment, and any other part is appended. For
    /// example, "a/b/doc.xml" with "img/x.png" gives a, b, img, x.png joined by the resolved
    /// separator.
    /// </summary>
    private static string ResolveRelativePath(string basePath, string relativePath)
    {
        List<string> parts = basePath.TrimEnd('/').Split('/').ToList();
        parts.RemoveAt(parts.Count - 1);
        foreach (string part in relativePath.Split('/'))
        {
            if (part.Equals(StringResolver.ResolveString(194121989)))
            {
                parts.RemoveAt(parts.Count - 1);
            }
            else
            {
                parts.Add(part);
            }
        }
        return string.Join(StringResolver.ResolveString(194122046), parts);
    }

    public sealed class HeaderInfo
    {
        public string Label;
        public int Size;

        internal HeaderInfo(XElement element, NumberFormatInfo format)
        {
            Label = element.Attribute(StringResolver.ResolveString(194122178)).Value;
            Size = int.Parse(element.Attribute(StringResolver.ResolveString(194122899)).Value, format);
        }
    }

    public sealed class TileInfo
    {
        public string Name;
        public int Rows;
        public int Columns;
        public int Layers;
        public long Offset;
        public long Length;

        public TileInfo(XElement element, NumberFormatInfo format)
        {
            Name = element.Attribute(StringResolver.ResolveString(194122178)).Value;
            Rows = int.Parse(element.Attribute(StringResolver.ResolveString(194122224)).Value, format);
            Columns = int.Parse(element.Attribute(StringResolver.ResolveString(194122208)).Value, format);
            Layers = int.Parse(element.Attribute(StringResolver.ResolveString(194122122)).Value, format);
            // Offset is optional and defaults to 0, while the other attributes are required and
            // throw when missing.
            XAttribute offsetAttribute = element.Attribute(StringResolver.ResolveString(194122166));
            if (offsetAttribute != null)
            {
                Offset = long.Parse(offsetAttribute.Value, format);
            }
            else
            {
                Offset = 0L;
            }
            Length = long.Parse(element.Attribute(StringResolver.ResolveString(194122899)).Value, format);
        }

        /// <summary>
        /// Rough size figure: 8 × (2·Rows + Columns) + 6·Layers + Offset. With Rows 10, Columns 5,
        /// Layers 2 and Offset 100, this gives 200 + 12 + 100 = 312.
        /// </summary>
        public long EstimateSize()
        {
            return 8L * (Rows * 2 + Columns) + Layers * 3L * 2L + Offset;
        }

        public bool ShouldSkip()
        {
            bool tooLong = Length > 4e+06;
            bool tooLarge = EstimateSize() > 2e+08;
            // The non-short-circuit operator evaluates both checks. If either limit is exceeded,
            // the method returns false before the name is considered.
            if (tooLong | tooLarge)
            {
                return false;
            }
            // A name equal to the resolved value also gives false. Every other tile set within
            // both limits gives true.
            if (Name == StringResolver.ResolveString(194122079))
            {
                return false;
            }
            return true;
        }
    }

    public sealed class FooterInfo
    {
        public string Label;
        public int Height;

        internal FooterInfo(XElement element, NumberFormatInfo format)
        {
            Label = element.Attribute(StringResolver.ResolveString(194122178)).Value;
            Height = int.Parse(element.Attribute(StringResolver.ResolveString(194122899)).Value, format);
        }
    }
}


internal static class LevelExtensions
{
    /// <summary>
    /// Copies a view level's name, external id, elevation, default drawing name and id, and
    /// converted user type into a new record. A null level yields null.
    /// </summary>
    public static DocumentRecord ToLevelModel(this ProgramElement.ViewLevel level)
    {
        if (level == null)
        {
            return null;
        }

        DocumentRecord record = new DocumentRecord();
        record.Name = level.Name;
        record.SetDescription(level.ExternalID);
        record.SetAmount(level.Elevation);
        record.SetCode(level.DefaultDrawingName);
        record.SetReference(level.DefaultDrawingExternalID);
        record.SetOwner(Converters.ToUserType(level.UserType));
        return record;
    }
}
