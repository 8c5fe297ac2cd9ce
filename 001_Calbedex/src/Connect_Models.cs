#region
using System;
using System.Collections.Generic;
#endregion

#region Requests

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

/// <summary>
/// A request typed to its response, so asking for a project's folders yields a ProjectFolders.
/// </summary>
internal sealed class ProjectReference : TypedRequest<ProjectFolders>
{
    public long ProjectID;
}
#endregion

#region Responses


internal sealed class ProjectFolders : ResponseBase
{
    public List<FolderInfo> Folders;
}

internal sealed class LanguageEntry : ResponseBase
{
    public string LanguageID;
    public string LanguageValue;
    public Dictionary<string, string> Translations;
}
#endregion
