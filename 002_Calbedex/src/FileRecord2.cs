using System;

internal sealed class FileRecord2 : bql
{
    public string FileId;
    public string FileName;
    public DateTime UpdatedDate;
    public long DisciplineId;
}
