/// <summary>
/// Pairs a source Document2 with a target, starting with no target and marked active.
/// </summary>
[Version(2)]
[DataBlob(0)]
internal sealed class ImportItem
{
    public Document2 Source;
    public Document2 Target;
    public bool IsActive;

    public ImportItem(Document2 source)
    {
        Source = source;
        Target = null;
        IsActive = true;
    }
}
