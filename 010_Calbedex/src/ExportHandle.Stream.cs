/// <summary>
/// The size of the export stream and its current index, as ExportProgressTracker reads them. No
/// caller sets them.
/// </summary>
public sealed partial class ExportHandle
{
    private int size;
    private int index;

    public int GetSize() => size;
    public int GetIndex() => index;
}
