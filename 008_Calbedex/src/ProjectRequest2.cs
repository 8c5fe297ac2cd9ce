using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;

/// <summary>
/// The reply to this request is read as a ProjectRecord.
/// </summary>
internal sealed class ProjectRequest2 : RequestBase<ProjectRecord>
{
    public long ProjectID;
}
