using System;
using System.Collections.Generic;

internal sealed class ProjectFolders : ResponseBase
{
    /// <summary>
    /// Returned as the typed response to a ProjectReference request.
    /// </summary>
    public List<FolderInfo> Folders;
}
