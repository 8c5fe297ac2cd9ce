using System;
using System.Collections.Generic;

/// <summary>
/// UpdatedDate is a System.DateTime, so any time-zone handling depends on the code that fills it.
/// </summary>
internal sealed class FileUpdateInfo : RequestBase
{
    public string FileName;
    public System.DateTime UpdatedDate;
    public long DisciplineId;
    public string FileId;
}
