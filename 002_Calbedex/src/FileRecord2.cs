/*
 * Describes a stored file by ID, name, last update time and discipline.
 */
using System;

internal sealed class FileRecord2 : RequestBase
{
    public string FileId;
    public string FileName;
    public DateTime UpdatedDate;
    public long DisciplineId;
}
