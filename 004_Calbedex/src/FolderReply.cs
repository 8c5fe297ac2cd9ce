using System;
using System.Collections.Generic;

internal sealed class FolderReply : RequestBase {
    /// <summary>
    /// No initializer, so Folders is null until filled; callers must not assume an empty list.
    /// </summary>
    public List<FolderInfo> Folders;
}
