using System;
using System.Collections.Generic;

internal sealed class ProjectFilterRequest : RequestBase<ProjectFolders>
{
    public long ProjectID;
}
