/// <summary>
/// Response describing one file by id, name, last update time and discipline id.
/// </summary>
internal sealed class FileRecord : ResponseBase
{
    public string FileId;

    public string FileName;

    public System.DateTime UpdatedDate;

    public long DisciplineId;
}
