using System;
using System.Collections.Generic;

internal sealed class CloudFileRef
{
    public string FileName;
    public string GUID;
    public long FolderID;
}
