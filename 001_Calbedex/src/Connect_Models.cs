/*
 * Field-only shapes carried by requests and responses: a file reference, folder details with a
 * nullable parent ID and lists of required metadata IDs, and a language entry that extends
 * ResponseBase.
 */
#region
using System;
using System.Collections.Generic;
#endregion

#region Requests


internal sealed class CloudFileRef
{
    public string FileName;
    public string GUID;
    public long FolderID;
}


#endregion

#region Responses

internal sealed class FolderInfo
{
    public long ID;
    public System.Nullable<long> ParentID;
    public string Name;
    public bool CanWrite;
    public List<long> RequiredDrawingMetadata;
    public List<long> RequiredModelMetadata;
}


internal sealed class LanguageEntry : ResponseBase
{
    public string LanguageID;
    public string LanguageValue;
    public Dictionary<string, string> Translations;
}
#endregion
