/// <summary>
/// Response that carries a list of FileRecord entries for several files.
/// </summary>
internal sealed class FileResponseSet : ResponseBase
{
    public System.Collections.Generic.List<FileRecord> FileResponses;
}
