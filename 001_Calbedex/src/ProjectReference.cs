using System;
using System.Collections.Generic;

/// <summary>
/// A request typed to its response, so asking for a project's folders yields a ProjectFolders.
/// </summary>
internal sealed class ProjectReference : RequestBase<ProjectFolders>
{
    public long ProjectID;
}
