using System;
using System.Collections.Generic;
using System.Reflection;

internal sealed class FileListResponse : ApiEntity
{
    /// <summary>
    /// This is a public field, not a property, and it stays null until assigned.
    /// </summary>
    public List<FileRecord2> FileResponses;
}
