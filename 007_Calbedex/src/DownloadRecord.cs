using System;
using System.Collections.Generic;

/// <summary>
/// ResponseBase is ModelBase by alias, so this is an API reply model.
/// </summary>
internal sealed class DownloadRecord : ResponseBase
{
    public string DownloadUrl;
    public string FileName;
    public string NativeId;
    public long DisciplineId;
    public string CheckSum;
}
