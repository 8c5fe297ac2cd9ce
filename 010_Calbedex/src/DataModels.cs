/*
 * Plain data holders with public fields and no behavior, passed to and from the service layer.
 * Request types derive from RequestBase<T>, whose type argument names the expected reply.
 * ProjectQuery pairs with FolderTree and ProjectLookupRequest with ProjectLookupResult, which
 * match ResolveFolderTree and ResolveBan on IRecordResolver. Reply types such as
 * RecentProjectState and EnumResponse derive from ApiResponse.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Calbedex.Plugins.Core.Upload.RPC.Models;



internal sealed class RecentProjectState : ApiResponse
{
    /// <summary>
    /// Both fields are nullable, so readers must check HasValue before using either one.
    /// </summary>
    public long? LatestProjectID;
    public DateTime? LastLogProjectOpen;
}

internal sealed class ElementDefinition
{
    public long ID;
    public long? ParentID;
    public string Name;
    public bool CanWrite;
    public List<long> RequiredDrawingMetadata;
    public List<long> RequiredModelMetadata;
}


internal sealed class BoundingBox4
{
    public double MinX;
    public double MinY;
    public double MaxX;
    public double MaxY;
    /// <summary>
    /// IsValid is stored apart from the coordinates, and nothing in this class keeps MinX at or
    /// below MaxX or MinY at or below MaxY.
    /// </summary>
    public bool IsValid;
}

internal sealed class ProjectQuery : RequestBase<FolderTree>
{
    public long ProjectID;
}




internal sealed class FileRecord2 : ApiEntity
{
    public string FileId;
    public string FileName;
    public DateTime UpdatedDate;
    public long DisciplineId;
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

internal sealed class KeyValuePairString
{
    public string Name;
    public string Value;
}


internal sealed class ModelGroup
{
    public string Name;
    public string Label;
    public string Path;
    public List<ColorSettings> Colors;
    public ParentGroup Parent;
}

