using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

public sealed class SessionMarker
{
    private EntityId? projectId;
    private DateTime? lastModified;

    public EntityId? GetProjectId()
    {
        return projectId;
    }

    public void SetProjectId(EntityId? value)
    {
        projectId = value;
    }

    public DateTime? GetLastModified()
    {
        return lastModified;
    }

    public void SetLastModified(DateTime? value)
    {
        lastModified = value;
    }
}
