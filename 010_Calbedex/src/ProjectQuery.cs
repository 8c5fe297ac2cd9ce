using System;
using System.Collections.Generic;
using System.Reflection;

internal sealed class ProjectQuery : RequestBase<FolderTree>
{
    public long ProjectID;
}
