/// <summary>Whether the file was changed.</summary>
public sealed partial class BoxFile
{
    private bool modified;

    public bool IsModified() => modified;
}
