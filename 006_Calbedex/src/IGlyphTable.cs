/*
 * Font glyph table addressed by uint glyph index, giving metrics, outlines as nested point lists,
 * kerning between glyph pairs and character mapping, with loading through TryLoad and freeing
 * through Release.
 */
using System.Collections.Generic;

internal interface IGlyphTable
{
    FontFace GetFace();
    bool IsBold();
    bool IsItalic();
    double GetLineHeight();
    double GetAdvance(uint glyph);
    GlyphData GetGlyph(uint glyph);
    char GetChar(uint glyph);
    /// <summary>
    /// GetGlyphIndex maps a character to its glyph, while GetChar maps a glyph back to a character.
    /// </summary>
    uint GetGlyphIndex(char character);
    double GetKerning(uint left, uint right);
    double GetWidth(uint glyph);
    List<List<OutlinePoint>> GetOutline(uint glyph);
    /// <summary>
    /// Both TryLoad overloads report failure by returning false, with the reason placed in error.
    /// </summary>
    bool TryLoad(FontSource source, bool embedded, out string error);
    bool TryLoad(string path, out string error);
    void MapGlyphs(uint glyph, int[] indices);
    uint GetNextGlyph(uint glyph);
    void Release();
}
