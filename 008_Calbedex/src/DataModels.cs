/*
 * Defines plain data carriers with public fields and no behavior: request and response shapes,
 * file and folder entries, geometry boxes and rectangles, and structs for section and placement
 * data. Reference-type fields stay null unless the code that fills them assigns a value, so
 * consumers must expect null lists and strings.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;

internal sealed class ProjectAccessInfo : ModelBase
{
    public List<ProjectInfo> AccessibleProjects;
}

internal sealed class FileEntry
{
    public string Title;
    public string Subtitle;
    public string Code;
    public BoundingBox2 Bounds;
    public EntryOptions Options;
}

internal sealed class MethodCallRecord
{
    public string Category;
    public string Message;
    public MethodBase Method;
    public object[] Arguments;
    public bool IsHandled;
}

internal sealed class ProgramEntry
{
    public string Code;
    public string Name;
    public string Description;
    public List<GridSettings> Items;
    public ProgramOwner Owner;
}

internal sealed class MetadataFieldDefinition
{
    public long ID;
    public long? ParentID;
    public string Name;
    public bool CanWrite;
    public List<long> RequiredDrawingMetadata;
    public List<long> RequiredModelMetadata;
}

internal sealed class FileDownloadInfo : EntityBase
{
    public string DownloadUrl;
    public string FileName;
    public string NativeId;
    public long DisciplineId;
    public string CheckSum;
}

internal sealed class NameValue
{
    public string Key;
    public string Value;
}

/// <summary>
/// Added, Removed and Updated have no initializers, so any of them can be null on a new instance.
/// </summary>
internal sealed class ChangeSet<T>
{
    public List<T> Added;
    public List<T> Removed;
    public List<T> Updated;
}

internal sealed class ProjectRecord : ModelBase
{
    public ProjectInfo Project;
}

internal sealed class UploadRequest
{
    public string Id;
    public List<BatchFilter> Files;
    public bool IsReady;
    public bool IsLocked;
    public UploadProfile Profile;
    public string Label;
    public bool IsPublished;
    public bool IsArchived;
}

/// <summary>
/// Because this is a struct, copying a BoxPlacement copies only the list references, so both copies
/// share and change the same Box and Rotation lists.
/// </summary>
public struct BoxPlacement
{
    public string Type;
    public int Version;
    public bool Enabled;
    public List<List<double>> Box;
    public List<double> Rotation;
}

internal sealed class FileReference
{
    public string FileName;
    public string GUID;
    public long FolderID;
}

internal sealed class FolderContent
{
    public bool HasChanges;
    public List<FileEntry> Files;
    public List<ProgramEntry> Folders;
    public string Path;
}

internal sealed class StateChangedEventArgs : EventArgs
{
    public bool IsValid;
    public bool IsDirty;
}

internal sealed class ClassificationItem
{
    public string Code;
    public string Name;
    public string Description;
}

internal struct IntRect
{
    public int Left;
    public int Top;
    public int Right;
    public int Bottom;
}

internal sealed class LanguageTranslation : ModelBase
{
    public string LanguageID;
    public string LanguageValue;
    public Dictionary<string, string> Translations;
}

internal sealed class BoundingBox2
{
    public string Label;
    public string Tag;
    public double X;
    public double Y;
    public double Width;
    public double Height;
    /// <summary>
    /// The nullable fields let a box leave rotation, depth and positions unset, which is distinct
    /// from a value of 0.
    /// </summary>
    public double? Rotation;
    public double? Depth;
    public double? Top;
    public double? Left;
    public double? Elevation;
}

internal sealed class ScreenRect
{
    public double X;
    public double Y;
    public double Width;
    public double Height;
    public bool IsVisible;
}

internal sealed class BuildingModelRequest : RequestBase<ReportResponse>
{
    public long ProjectID;
    public List<long> BuildingModelIds;
}

/// <summary>
/// Sequential keeps Header before Body, and Pack = 4 caps field alignment at four bytes. Size = 28
/// fixes the total unmanaged size at 28 bytes; if the two fields needed more, the marshalled size
/// would grow past that.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 4, Size = 28)]
internal struct LayoutPair
{
    public LayoutHeader Header;
    public LayoutBody Body;
}

public struct SectionSet
{
    public string Type;
    public int Version;
    public List<PlaneDefinition> Planes;
    /// <summary>
    /// Nullable struct: HasValue is false when no oriented box is set, and reading Value then
    /// throws InvalidOperationException.
    /// </summary>
    public BoxPlacement? OrientedBox;
    public bool Enabled;
    public bool Linked;
}

