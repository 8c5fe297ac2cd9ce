/*
 * Wraps a SharpFont face loaded from font bytes and serves glyph metrics, kerning and glyph
 * outlines turned into polygons. The constructor sets the character size to 1024 and adds a shear
 * transform for italic. Metric getters divide raw face values by 1024 × scale. TryLoadGlyph fills
 * a per-codepoint cache with copies of the outline arrays, and GetBoundingBox and GetLayerGroups
 * both read their glyph data through it. BuildContourPoints turns each contour's tagged points
 * into a polyline, sampling quadratic and cubic segments at fixed steps. The TryGetValue overloads
 * run every character or code of a request through CheckGlyph and stop at the first glyph that
 * fails.
 */
using SharpFont;
using SharpFont.TrueType;
using System;
using System.Collections.Generic;
using System.Linq;

internal sealed class FreeTypeFont : IGeometryReader
{
    /// <summary>
    /// The single face that every metric, kerning and glyph call reads; Clear disposes it.
    /// </summary>
    private Face face;
    /// <summary>
    /// Set to 1.0 in the constructor and not changed afterwards, so metric getters divide by 1024;
    /// for example, a raw advance of 512 becomes 0.5.
    /// </summary>
    private double scale;
    private bool bold;
    public bool Enabled;
    /// <summary>
    /// Smallest vhr value between two points for RemoveDuplicatePoints to keep both.
    /// </summary>
    protected static double Epsilon = 1e-6;

    /// <summary>
    /// Holds raw, undivided advances; the division by 1024 × scale happens on every read.
    /// </summary>
    private readonly Dictionary<uint, double> advanceCache = new Dictionary<uint, double>();
    /// <summary>
    /// Keeps copies of outline arrays, because the face's glyph slot is overwritten by the next
    /// load.
    /// </summary>
    private readonly Dictionary<uint, GlyphData> glyphCache = new Dictionary<uint, GlyphData>();

    /// <summary>
    /// Classifies an outline point by the low two bits of its FreeType tag.
    /// </summary>
    private enum PointTag
    {
        On,
        Conic,
        Cubic
    }

    protected sealed class GlyphData {
        public double Ascender;
        public double HorizontalAdvance;
        public short[] ContourEnds;
        public FTVector[] Points;
        public byte[] Tags;
    }

    public FreeTypeFont(Library library, uint fontSize, byte[] data, LoadOptions style)
    {
        this.face = new Face(library, data, 0);
        this.scale = 1.0;
        if (this.face.IsScalable)
            this.face.SetCharSize((Fixed26Dot6)(1024.0 * this.scale), (Fixed26Dot6)(1024.0 * this.scale), fontSize, fontSize);
        else
            throw new FontLoadException("Font with family name " + this.face.FamilyName + " cannot be scaled, and so cannot be used.");

        // The 16.16 fixed-point matrix has 65536 (1.0) on the diagonal and a 21845 (about 1/3)
        // shear term, so x grows by a third of y.
        if ((style & LoadOptions.Italic) != 0)
        {
            double oblique = 1.0 / 3.0;
            FTMatrix shear = new FTMatrix(
                65536,
                (int)(65536 * oblique),
                0,
                65536
            );
            this.face.SetTransform(shear);
        }

        // Bold is not applied when loading; GetLayerGroups applies it when building polygons.
        this.bold = (style & LoadOptions.Bold) != 0;
    }
    
    public void Clear()
    {
        bool flag = this.face.IsDisposed;
        if (!flag)
            this.face.Dispose();
    }

    public bool IsValid() => (this.face.StyleFlags & StyleFlags.Italic) != 0;

    public bool IsClosed() => (this.face.StyleFlags & StyleFlags.Bold) != 0;

    public int GetFaceIndex() => this.face.FaceIndex;

    /// <summary>
    /// An index not below the charmap count is ignored and the current charmap stays.
    /// </summary>
    public void SelectCharmap(int index)
    {
        bool flag = this.face.CharmapsCount > index;
        if (flag)
            this.face.SetCharmap(this.face.CharMaps[index]);
    }

    public int GetCharmapCount() => this.face.CharmapsCount;

    /// <summary>
    /// True only when the first character code has a bit of 0xF000 set and a Microsoft symbol
    /// charmap exists; the non-short-circuit &amp; means GetFirstChar runs every time.
    /// </summary>
    public bool HasUnicodeCharmap()
    {
        bool flag1 = (this.face.GetFirstChar(out uint _) & 61440u) != 0u;
        bool flag2 = this.face.CharMaps != null && this.face.CharMaps.Any<CharMap>(map => map.PlatformId == PlatformId.Microsoft && map.Encoding == SharpFont.Encoding.MicrosoftSymbol);
        return flag2 & flag1;
    }

    public double GetLength() => this.face.Size.Metrics.Height.ToDouble() / (1024.0 * this.scale);

    /// <summary>
    /// The box spans from the origin to (advance, ascender). It does not measure the outline, and
    /// it ignores TryLoadGlyph's result.
    /// </summary>
    public BoundingBox2 GetBoundingBox(uint codepoint)
    {
        this.TryLoadGlyph(codepoint, out GlyphData glyph);
        BoundingBox2 box = new BoundingBox2();
        box.uio(new Point2D(0.0, 0.0) / (1024.0 * this.scale));
        box.uio(new Point2D(glyph.HorizontalAdvance, glyph.Ascender) / (1024.0 * this.scale));
        return box;
    }

    public double GetWidth(uint codepoint)
    {
        double num;
        if (!this.advanceCache.TryGetValue(codepoint, out num))
        {
            num = this.face.GetAdvance(codepoint, LoadFlags.Default).ToDouble();
            this.advanceCache[codepoint] = num;
        }
        return num / (1024.0 * this.scale);
    }

    public FontKind GetBuffer() => FontKind.FreeType;

    /// <summary>
    /// Loads into the glyph slot only, with no caching.
    /// </summary>
    protected void LoadCharacter(char character)
    {
        this.face.LoadChar((uint)character, LoadFlags.Default, LoadTarget.Normal);
    }

    /// <summary>
    /// A cache hit does not touch the face. On a miss the glyph is loaded and its arrays copied.
    /// The result is cached even when this returns false. It returns true when the glyph has
    /// contours or a positive advance, so a blank glyph with width counts as present. FreeType
    /// exceptions propagate.
    /// </summary>
    protected bool TryLoadGlyph(uint codepoint, out GlyphData info)
    {
        if (!this.glyphCache.TryGetValue(codepoint, out info))
        {
            this.face.LoadGlyph(codepoint, LoadFlags.Default, LoadTarget.Normal);
            GlyphData glyph = new GlyphData();
            glyph.Ascender = (double)this.face.Size.Metrics.Ascender;
            glyph.HorizontalAdvance = (double)this.face.Glyph.Metrics.HorizontalAdvance;
            glyph.ContourEnds = this.face.Glyph.Outline.Contours?.Clone() as short[];
            glyph.Points = this.face.Glyph.Outline.Points?.Select<FTVector, FTVector>(v => new FTVector() { X = v.X, Y = v.Y }).ToArray<FTVector>();
            glyph.Tags = this.face.Glyph.Outline.Tags?.Clone() as byte[];
            info = glyph;
            this.glyphCache[codepoint] = info;
        }
        return info.ContourEnds != null || this.GetWidth(codepoint) > 0.0;
    }

    /// <summary>
    /// Does nothing with its arguments.
    /// </summary>
    public void SetIndices(uint codepoint, int[] kernings)
    {
    }

    public uint GetIndex(uint codepoint) => this.face.GetCidFromGlyphIndex(codepoint);

    /// <summary>
    /// Returns the first character of the glyph's name, or '\0' when the face has no glyph names.
    /// </summary>
    public char GetChar(uint codepoint) => this.face.HasGlyphNames ? this.face.GetGlyphName(codepoint, 65536)[0] : char.MinValue;

    public uint GetCode(char charCode) => this.face.GetCharIndex((uint)charCode);

    public double GetDistance(uint leftGlyph, uint rightGlyph) => (this.face.GetKerning(leftGlyph, rightGlyph, KerningMode.Default).X.ToDouble() / (1024.0 * this.scale));

    /// <summary>
    /// Reads the glyph slot left by the most recent load and does not use codepoint, so the caller
    /// must load the glyph first.
    /// </summary>
    public double GetArea(uint codepoint) => (double)(this.face.Glyph.Metrics.Height - this.face.Glyph.Metrics.HorizontalBearingY) / (1024.0 * this.scale);

    private PointTag GetPointTag(byte tag)
    {
        int num = (int)tag & 3;

        // Tag bits 0 → Conic, 2 → Cubic, 1 or 3 → On.
        return num == 0 ? PointTag.Conic : (num == 2 ? PointTag.Cubic : PointTag.On);
    }

    /// <summary>
    /// Walks points start..end inclusive. It emits on-curve points, plus the sampled interior of
    /// each curve, whose end point is added when the walk reaches it.
    /// </summary>
    protected List<Point2D> BuildContourPoints(
    FTVector[] outline,
    byte[] tags,
    int start,
    int end)
    {
        List<Point2D> points = new List<Point2D>();
        // A contour that opens on a conic point starts from the last point if that is on-curve, or
        // else from the midpoint of the last and first points.
        if (this.GetPointTag(tags[start]) == PointTag.Conic)
        {
            if (this.GetPointTag(tags[end]) == PointTag.On)
                points.Add(PointConverter.lbk(outline[end]));
            else
                points.Add((PointConverter.lbk(outline[end]) + PointConverter.lbk(outline[start])) * 0.5);
        }
        for (int index1 = start; index1 <= end; ++index1)
        {
            switch (this.GetPointTag(tags[index1]))
            {
                case PointTag.On:
                    // That final on-curve point was already emitted as the starting point, so it
                    // is skipped here.
                    if (index1 >= end && this.GetPointTag(tags[start]) == PointTag.Conic)
                        break;
                    points.Add(PointConverter.lbk(outline[index1]));
                    break;
                // Between two consecutive conic points lies an implied on-curve midpoint. Each
                // such pair yields a curve to that midpoint, with the current point as control.
                case PointTag.Conic:
                    int index2 = index1 == end ? start : index1 + 1;
                    while (index1 < end && this.GetPointTag(tags[index2]) == PointTag.Conic)
                    {
                        var v = (PointConverter.lbk(outline[index2]) + PointConverter.lbk(outline[index1])) * 0.5;
                        List<Point2D> curve = BuildQuadraticCurve(points.Last<Point2D>(), v, PointConverter.lbk(outline[index1]), 5);
                        points.AddRange(curve);
                        points.Add(v);
                        ++index1;
                        index2 = index1 == end ? start : index1 + 1;
                    }
                    // Curves to the next point, wrapping to start at the end. When the contour
                    // also began on a conic point, it instead closes back to the first emitted
                    // point.
                    if (index1 < end || this.GetPointTag(tags[start]) == PointTag.On)
                    {
                        var nextCurve = this.BuildQuadraticCurve(points.Last<Point2D>(), PointConverter.lbk(outline[index2]), PointConverter.lbk(outline[index1]), 5);
                        points.AddRange(nextCurve);
                        break;
                    }
                    var closingCurve = this.BuildQuadraticCurve(points.Last<Point2D>(), points.First<Point2D>(), PointConverter.lbk(outline[end]), 5);
                    points.AddRange(closingCurve);
                    break;
                // Index1 and index1+1 are the controls. The end point is index1+2, or start when
                // index1+1 is the last point. The extra increment skips the second control.
                case PointTag.Cubic:
                    int index3 = index1 + 1 == end ? start : index1 + 2;
                    List<Point2D> cubicCurve = this.BuildCubicCurve(points.Last<Point2D>(), PointConverter.lbk(outline[index3]), PointConverter.lbk(outline[index1]), PointConverter.lbk(outline[index1 + 1]), 10);
                    points.AddRange(cubicCurve);
                    ++index1;
                    break;
            }
        }
        return points;
    }

    /// <summary>
    /// v1 is the start, v2 the end and v3 the control. It returns the n−1 interior samples; with
    /// n=5, t runs over 0.2…0.8. Example: v1=(0,0), v3=(1,1), v2=(2,0) at t=0.2 gives (0.4,0.32).
    /// </summary>
    protected List<Point2D> BuildQuadraticCurve(Point2D v1, Point2D v2, Point2D v3, int n)
    {
        List<Point2D> points = new List<Point2D>();
        for (int index = 1; index < n; ++index)
        {
            double num = (double)index / (double)n;
            Point2D point = v1 * (1.0 - num) * (1.0 - num) + v3 * 2.0 * (1.0 - num) * num + v2 * num * num;
            points.Add(point);
        }
        return points;
    }

    /// <summary>
    /// v1 is the start, v3 and v4 the controls, v2 the end; n=10 gives nine interior samples.
    /// </summary>
    protected List<Point2D> BuildCubicCurve(
      Point2D v1,
      Point2D v2,
      Point2D v3,
      Point2D v4,
      int n)
    {
        List<Point2D> points = new List<Point2D>();
        for (int index = 1; index < n; ++index)
        {
            double num = (double)index / (double)n;
            Point2D point = v1 * (1.0 - num) * (1.0 - num) * (1.0 - num) + v3 * 3.0 * (1.0 - num) * (1.0 - num) * num + v4 * 3.0 * (1.0 - num) * num * num + v2 * num * num * num;
            points.Add(point);
        }
        return points;
    }

    public List<List<Point2D>> GetLayerGroups(uint codepoint)
    {
        this.TryLoadGlyph(codepoint, out GlyphData glyph);
        List<List<Point2D>> polygon = new List<List<Point2D>>();
        // Returns an empty list for a glyph without contours or with at most one point.
        if (glyph.ContourEnds != null)
        {
            bool flag1 = glyph.Points.Length <= 1;
            if (flag1)
                return polygon;
            int index1 = 0;
            for (int index2 = 0; index2 < glyph.ContourEnds.Length; ++index2)
            {
                // Contour i runs from the previous end+1 to ContourEnds[i]. Unlike the metric
                // getters, points are only divided by scale, not by 1024.
                List<Point2D> list = this.BuildContourPoints(glyph.Points, glyph.Tags, index1, (int)glyph.ContourEnds[index2]).Select<Point2D, Point2D>(c => this.Unscale(c)).ToList<Point2D>();
                List<Point2D> contour = this.RemoveDuplicatePoints(list);
                polygon.Add(contour);
                index1 = (int)glyph.ContourEnds[index2] + 1;
            }
            if (this.bold)
            {
                // For bold, the contours pass through CurveProcessor with 0.01, Miter and
                // ClosedPolygon, and its result replaces the list.
                CurveProcessor processor = new CurveProcessor(polygon);
                polygon = processor.hfj(processor, 0, false, 8).hfk(0.01, 8, SmoothingMode.Miter, EndMode.ClosedPolygon).hfc();
            }
        }
        return polygon;
    }

    /// <summary>
    /// Drops each point whose vhr value to the previous point is within Epsilon. It then trims
    /// trailing points matching the first point, keeping at least one: [A,A,B,A] becomes [A,B].
    /// </summary>
    protected List<Point2D> RemoveDuplicatePoints(List<Point2D> polygon)
    {
        List<Point2D> list = new List<Point2D>();
        if (polygon.Count > 0)
        {
            list.Add(polygon[0]);
            for (int index = 1; index < polygon.Count; ++index)
            {
                if (polygon[index].vhr(polygon[index - 1]) > Epsilon)
                    list.Add(polygon[index]);
            }
            while (list.Count > 1 && list.Last<Point2D>().vhr(list[0]) <= Epsilon)
                list.RemoveAt(list.Count - 1);
        }
        return list;
    }

    /// <summary>
    /// When qli is set, qld entries are used as codes directly. Otherwise the non-blank lines of
    /// qlc are mapped through GetCode. qli goes to CheckGlyph as throwIfNotFound, and this method's
    /// throwIfNotFound goes as returnBoolOnly.
    /// </summary>
    public bool TryGetValue(FilterCriteria request, bool throwIfNotFound, out string report)
    {
        report = "";
        if (request.qli)
        {
            for (int index = 0; index < request.qld.Count; ++index)
            {
                uint codepoint = (uint)request.qld[index];
                if (!this.CheckGlyph(codepoint, request.qli, out report, throwIfNotFound))
                    return false;
            }
        }
        else
        {
            foreach (string text in request.qlc.Split('\n'))
            {
                if (!(text.Trim() == ""))
                {
                    for (int index = 0; index < text.Length; ++index)
                    {
                        uint codepoint = this.GetCode(text[index]);
                        if (!this.CheckGlyph(codepoint, request.qli, out report, throwIfNotFound))
                            return false;
                    }
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Fails at the first character whose index is 0 or whose load fails, and leaves report empty.
    /// </summary>
    public bool TryGetValue(string text, out string report)
    {
        report = "";
        foreach (string text2 in text.Split('\n'))
        {
            if (text2.Trim() != "")
            {
                for (int index = 0; index < text2.Length; ++index)
                {
                    uint codepoint = this.GetCode(text2[index]);
                    if (!this.CheckGlyph(codepoint, false, out report, false))
                        return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Code 0 fails without loading unless throwIfNotFound is set. A caught FreeTypeException
    /// fails, recording its message unless the error is ExecutionTooLong or returnBoolOnly is set.
    /// Other exceptions propagate; this method throws nothing itself.
    /// </summary>
    private bool CheckGlyph(uint codepoint, bool throwIfNotFound, out string report, bool returnBoolOnly)
    {
        report = "";
        bool flag1 = !throwIfNotFound && codepoint == 0U;
        bool flag2;
        if (flag1)
            flag2 = false;
        else
        {
            try
            {
                flag2 = this.TryLoadGlyph(codepoint, out _);
            }
            catch (FreeTypeException ex)
            {
                bool flag3 = ex.Error == Error.ExecutionTooLong;
                if (!flag3)
                {
                    bool flag4 = !returnBoolOnly;
                    if (flag4)
                        report = "Characters: " + ex.Message;
                }

                flag2 = false;
            }
        }
        return flag2;
    }

    private Point2D Unscale(Point2D point)
    {
        double X = point.X;
        double scale = this.scale;
        return new Point2D(X / scale, point.Y / this.scale);
    }
}
