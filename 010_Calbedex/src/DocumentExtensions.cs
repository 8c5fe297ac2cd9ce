/// <summary>
/// Maps a PropertyUpdate onto a new FileEntry2 with its file name, folder id and GUID; a null
/// update maps to null.
/// </summary>
internal static class DocumentExtensions
{
    internal static FileEntry2 ToDocumentInfo(this PropertyUpdate update)
    {
        if (update == null)
        {
            return null;
        }
        FileEntry2 entry = new FileEntry2();
        entry.FileName = update.FileName;
        entry.FolderID = update.GetFolderId();
        entry.GUID = update.GetGuid();
        return entry;
    }
}
