/// <summary>
/// One character's metrics in a TextLayout: its advance, its drawing offset from the pen position
/// and its size.
/// </summary>
internal sealed class Glyph
{
    public int Advance;
    public GridPoint Offset;
    public GridPoint Size;

    public int GetAdvance() => Advance;

    public GridPoint GetOffset() => Offset;

    public GridPoint GetSize() => Size;
}
