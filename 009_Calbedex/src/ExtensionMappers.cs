/// <summary>
/// Maps a bhu file to a cct summary holding its file name, pjn folder id and pjl GUID; null input
/// yields null.
/// </summary>
internal static class ExtensionMappers
{
    internal static cct ToSummary(this bhu file)
    {
        cct result;
        if (file == null)
        {
            result = null;
        }
        else
        {
            result = new cct
            {
                FileName = file.FileName,
                FolderID = file.pjn(),
                GUID = file.pjl()
            };
        }

        return result;
    }
}
