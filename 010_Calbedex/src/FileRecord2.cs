using System;
using System.Collections.Generic;
using System.Reflection;

internal sealed class FileRecord2 : ApiEntity
{
    public string FileId;
    public string FileName;
    public DateTime UpdatedDate;
    public long DisciplineId;
}
