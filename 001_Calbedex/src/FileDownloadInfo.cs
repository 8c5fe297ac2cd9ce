using System;
using System.Collections.Generic;

/// <summary>
/// Carries what is needed to fetch one cloud file; CheckSum is there so the downloaded bytes can be
/// compared against it.
/// </summary>
internal sealed class FileDownloadInfo : RequestBase
{
    public string DownloadUrl;
    public string FileName;
    public string CheckSum;
    public string NativeId;
    public long DisciplineId;
}
