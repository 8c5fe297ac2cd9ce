using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// Field-only record on top of ApiEntity; no value is checked or normalized.
/// </summary>
internal sealed class DownloadableFile : ApiEntity
{
    public string DownloadUrl;
    public string FileName;
    public string NativeId;
    public long DisciplineId;
    public string CheckSum;
}
