/// <summary>
/// Holds two Document2 values, Left and Right, both set by the constructor.
/// </summary>
[Version(2)]
[DataBlob(0)]
internal sealed class EntryPair
{
    public Document2 Left;
    public Document2 Right;

    public EntryPair(Document2 left, Document2 right)
    {
        Left = left;
        Right = right;
    }
}
