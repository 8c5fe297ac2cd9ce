/// <summary>
/// Stores a long and a string in private fields, which are read and written only through the paired
/// get and set methods.
/// </summary>
public sealed class ValueHolder
{
    private long folderId;
    private string path;

    public long GetNumber()
    {
        return this.folderId;
    }

    public void SetNumber(long boxFolderId)
    {
        this.folderId = boxFolderId;
    }

    public string GetText()
    {
        return this.path;
    }

    public void SetText(string boxFolderPath)
    {
        this.path = boxFolderPath;
    }
}
