/*
 * Holds font metrics plus a glyph table and measures text with them. Most members are plain
 * get/set pairs. The indexer and enumeration read the glyph dictionary, GetKerning looks up
 * adjustments for character pairs, and Measure walks the normalized text line by line to compute
 * its extent. The glyph and kerning dictionaries must be set before measuring, and every
 * convenience Measure overload ends in the four-argument one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal sealed class TextLayout : IEnumerable<Glyph>
{
    private int ascent;
    
    private int descent;
    
    private int lineGap;
    
    private bool kerningEnabled;
    
    /// <summary>
    /// Keyed by character; Measure skips characters missing from it, and the indexer throws for
    /// them.
    /// </summary>
    private IDictionary<char, Glyph> glyphs;
    
    private string text;
    
    private string fontName;
    
    private int maxWidth;
    
    private int lineHeight;
    
    private bool bold;
    
    /// <summary>
    /// Keyed by a GlyphKey made from a left and a right character; GetKerning always passes 0 as
    /// the third value.
    /// </summary>
    private IDictionary<GlyphKey, int> kerningPairs;
    
    /// <summary>
    /// Measure uses this as the starting height of each new line and as the fixed height of every
    /// line but the last.
    /// </summary>
    private int baseline;

    private int tabWidth;

    private bool wordWrap;
    
    private Bounds font;
    
    private TextRun[] runs;
    
    private int spaceWidth;
    
    private bool underline;
    
    private GridPoint minSize;

    private int columns;

    private int margin;

    private GridPoint maxSize;

    private bool rightToLeft;

    public int GetAscent()
    {
        return this.ascent;
    }

    public void SetAscent(int value)
    {
        this.ascent = value;
    }

    public int GetDescent()
    {
        return this.descent;
    }

    public void SetDescent(int value)
    {
        this.descent = value;
    }

    public int GetLineGap()
    {
        return this.lineGap;
    }

    public void SetLineGap(int value)
    {
        this.lineGap = value;
    }

    public bool GetKerningEnabled()
    {
        return this.kerningEnabled;
    }

    public void SetKerningEnabled(bool value)
    {
        this.kerningEnabled = value;
    }

    public IDictionary<char, Glyph> GetGlyphs()
    {
        return this.glyphs;
    }

    public void SetGlyphs(IDictionary<char, Glyph> value)
    {
        this.glyphs = value;
    }

    public string GetText()
    {
        return this.text;
    }

    public void SetText(string value)
    {
        this.text = value;
    }

    public string GetFontName()
    {
        return this.fontName;
    }

    public void SetFontName(string value)
    {
        this.fontName = value;
    }

    public int GetMaxWidth()
    {
        return this.maxWidth;
    }

    public void SetMaxWidth(int value)
    {
        this.maxWidth = value;
    }

    public int GetLineHeight()
    {
        return this.lineHeight;
    }

    public void SetLineHeight(int value)
    {
        this.lineHeight = value;
    }

    public bool GetBold()
    {
        return this.bold;
    }

    public void SetBold(bool value)
    {
        this.bold = value;
    }

    public IDictionary<GlyphKey, int> GetKerningPairs()
    {
        return this.kerningPairs;
    }

    public void SetKerningPairs(IDictionary<GlyphKey, int> value)
    {
        this.kerningPairs = value;
    }

    public int GetBaseline()
    {
        return this.baseline;
    }

    public void SetBaseline(int value)
    {
        this.baseline = value;
    }

    public int GetTabWidth()
    {
        return this.tabWidth;
    }

    public void SetTabWidth(int value)
    {
        this.tabWidth = value;
    }

    public bool GetWordWrap()
    {
        return this.wordWrap;
    }

    public void SetWordWrap(bool value)
    {
        this.wordWrap = value;
    }

    public Bounds GetFont()
    {
        return this.font;
    }

    public void SetFont(Bounds value)
    {
        this.font = value;
    }

    public TextRun[] GetRuns()
    {
        return this.runs;
    }

    public void SetRuns(TextRun[] value)
    {
        this.runs = value;
    }

    public int GetSpaceWidth()
    {
        return this.spaceWidth;
    }

    public void SetSpaceWidth(int value)
    {
        this.spaceWidth = value;
    }

    public bool GetUnderline()
    {
        return this.underline;
    }

    public void SetUnderline(bool value)
    {
        this.underline = value;
    }

    public GridPoint GetMinSize()
    {
        return this.minSize;
    }

    public void SetMinSize(GridPoint value)
    {
        this.minSize = value;
    }

    public int GetColumns()
    {
        return this.columns;
    }

    public void SetColumns(int value)
    {
        this.columns = value;
    }

    public int GetMargin()
    {
        return this.margin;
    }

    public void SetMargin(int value)
    {
        this.margin = value;
    }

    public GridPoint GetMaxSize()
    {
        return this.maxSize;
    }

    public void SetMaxSize(GridPoint value)
    {
        this.maxSize = value;
    }

    public bool GetRightToLeft()
    {
        return this.rightToLeft;
    }

    public void SetRightToLeft(bool value)
    {
        this.rightToLeft = value;
    }

    /// <summary>
    /// Throws KeyNotFoundException for a character that is not in the glyph table.
    /// </summary>
    public Glyph this[char index]
    {
        get
        {
            return this.GetGlyphs()[index];
        }
    }

    /// <summary>
    /// Yields glyphs in the dictionary's enumeration order; the character keys are dropped.
    /// </summary>
    public IEnumerator<Glyph> GetEnumerator()
    {
        foreach (KeyValuePair<char, Glyph> keyValuePair in this.GetGlyphs())
            yield return keyValuePair.Value;
    }

    public int GetKerning(char left, char right)
    {
        // Because the third value is always 0, only pairs stored with 0 are found.
        GlyphKey key = new GlyphKey(left, right, 0);
        int kerning;
        if (this.GetKerningPairs().TryGetValue(key, out kerning))
            return kerning;
        // A missing pair means no adjustment.
        return 0;
    }

    public void Measure(string text, out GridPoint drawingSize, out GridPoint typographicSize)
    {
        // -1 stands for no width limit; the four-argument Measure checks for exactly that value.
        this.Measure(text, -1.0, out drawingSize, out typographicSize);
    }

    public void Measure(string text, double availableWidth, out GridPoint drawingSize, out GridPoint typographicSize)
    {
        int lineWidth = 0;
        int currentLineHeight = 0;
        int maxLineWidth = 0;
        int totalHeight = 0;
        List<int> lineHeights = new List<int>();
        // Starts at int.MaxValue so Math.Min keeps the smallest glyph offset seen; if no glyph is
        // seen, the clamp at the end brings it down to the typographic size.
        drawingSize = new GridPoint(int.MaxValue, int.MaxValue);
        typographicSize = new GridPoint(0, 0);
        // Tracks the previous character on the current line; it is cleared at each break, so
        // neither kerning nor the left-offset check spans lines.
        char? previous = new char?();
        foreach (char ch in this.NormalizeLineEndings(text))
        {
            // On a line break, record the finished line's height, fold its width into the maximum
            // and start the next line at baseline height.
            if (ch == '\n')
            {
                lineHeights.Add(currentLineHeight);
                maxLineWidth = Math.Max(maxLineWidth, lineWidth);
                lineWidth = 0;
                currentLineHeight = this.GetBaseline();
                previous = new char?();
            }
            else
            {
                Glyph glyph;
                // Characters with no glyph add neither width nor height.
                if (this.GetGlyphs().TryGetValue(ch, out glyph))
                {
                    glyph = this[ch];
                    // The advance includes kerning against the previous character on the same
                    // line; for example, an advance of 10 after a pair kerned by -2 gives 8.
                    int advance = glyph.GetAdvance() + (previous.HasValue ? this.GetKerning(previous.Value, ch) : 0);
                    // Wrapping happens per glyph, not at word boundaries. With availableWidth 20,
                    // lineWidth 15 and advance 5, the sum of 20 reaches the limit, so the glyph
                    // starts a new line.
                    if (availableWidth != -1.0 && lineWidth + advance >= availableWidth)
                    {
                        lineHeights.Add(currentLineHeight);
                        maxLineWidth = Math.Max(maxLineWidth, lineWidth);
                        lineWidth = 0;
                        currentLineHeight = this.GetBaseline();
                        previous = new char?();
                    }
                    // Only a glyph that starts a line counts toward the leftmost drawing offset.
                    if (!previous.HasValue)
                        drawingSize.X = Math.Min(drawingSize.X, glyph.GetOffset().X);
                    // Only glyphs on the first line count toward the top drawing offset.
                    if (lineHeights.Count == 0)
                        drawingSize.Y = Math.Min(drawingSize.Y, glyph.GetOffset().Y);
                    lineWidth += advance;
                    // Line height is the lowest glyph bottom, size plus offset. Lines after a
                    // break also start at the baseline value.
                    currentLineHeight = Math.Max(currentLineHeight, glyph.GetSize().Y + glyph.GetOffset().Y);
                    previous = new char?(ch);
                }
            }
        }
        // With no breaks and a first line of zero height, as for empty text, no line is recorded
        // and the total height stays 0.
        if (currentLineHeight != 0)
            lineHeights.Add(currentLineHeight);
        // Every line except the last counts as exactly baseline height; only the last keeps its
        // measured extent. For example, baseline 12 and three lines whose last measures 15 give 12
        // + 12 + 15 = 39.
        for (int index = 0; index < lineHeights.Count - 1; ++index)
            lineHeights[index] = this.GetBaseline();
        foreach (int height in lineHeights)
            totalHeight += height;
        // The last line's width was never folded into maxLineWidth, so it is compared here.
        typographicSize = new GridPoint(Math.Max(lineWidth, maxLineWidth), totalHeight);
        // Clamps the offsets so they do not exceed the extent; with no glyphs the typographic
        // width is 0, which replaces the int.MaxValue start.
        drawingSize = new GridPoint(Math.Min(drawingSize.X, typographicSize.X), Math.Min(drawingSize.Y, typographicSize.Y));
        // The typographic size is reduced by the drawing offset; for example, width 40 with left
        // offset 2 gives 38.
        typographicSize = new GridPoint(typographicSize.X - drawingSize.X, typographicSize.Y - drawingSize.Y);
    }

    public GridPoint Measure(string text)
    {
        return this.Measure(text, -1.0);
    }

    public GridPoint Measure(string text, double availableWidth)
    {
        GridPoint drawingSize;
        GridPoint typographicSize;
        this.Measure(text, availableWidth, out drawingSize, out typographicSize);
        // Adds the offset back, so the result equals the extent before subtraction; for example,
        // 38 + 2 = 40.
        return new GridPoint(typographicSize.X + drawingSize.X, typographicSize.Y + drawingSize.Y);
    }

    public string NormalizeLineEndings(string text)
    {
        // Measure breaks lines only on '\n'. Two sequences are replaced in turn by a single target
        // string resolved at runtime, and the first replacement runs before the second.
        return text.Replace(StringResolver.ResolveString(194123186), StringResolver.ResolveString(194123179)).Replace(StringResolver.ResolveString(194123171), StringResolver.ResolveString(194123179));
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
        // Non-generic enumeration uses the same glyph iterator.
        return this.GetEnumerator();
    }
}
