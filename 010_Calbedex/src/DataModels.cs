using System;
using System.Collections.Generic;
using System.Reflection;
using Calbedex.Plugins.Core.Upload.RPC.Models;



internal sealed class RecentProjectState : ApiResponse
{
    /// <summary>
    /// Both values are null when no project has been opened yet.
    /// </summary>
    public long? LatestProjectID;
    public DateTime? LastLogProjectOpen;
}









internal sealed class EnumResponse : ApiResponse
{
    public RequestKind ResponseEnum;
}

internal sealed class ValidationResult2
{
    public bool IsValid;
    public List<ResultItem> Items;
    public List<ModelGroup> Groups;
    public string Message;
}

internal sealed class ElementConfig
{
    public string Name;
    public List<EntityProperty> Items;
    public bool IsVisible;
    public bool IsEnabled;
    public FieldDescriptor Owner;
    public string Description;
    public bool IsRequired;
    public bool IsReadOnly;
}






internal sealed class ProjectLookupRequest : RequestBase<ProjectLookupResult>
{
    public long ProjectID;
}


internal sealed class ModelGroup
{
    public string Name;
    public string Label;
    public string Path;
    public List<ColorSettings> Colors;
    public ParentGroup Parent;
}

