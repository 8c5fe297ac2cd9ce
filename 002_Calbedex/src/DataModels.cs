/*
 * Plain data holders with public fields and no methods, carrying folders and their required
 * metadata IDs, model sets with placement and property ranges, clipping state built from planes
 * and an optional oriented box, connection details and project settings. ModelSet holds ModelInfo,
 * which holds BoundingData and PropertyGroup; FolderCollection holds FolderInfo; ClipState holds
 * PlaneData and OrientedBoxData. Reference-type fields start as null until assigned, so readers
 * must check lists before iterating them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal sealed class FolderInfo
{
    public long ID;
    /// <summary>
    /// Nullable, so a folder can carry no parent ID at all, which is distinct from a parent ID of
    /// zero.
    /// </summary>
    public long? ParentID;
    public string Name;
    public bool CanWrite;
    public List<long> RequiredDrawingMetadata;
    public List<long> RequiredModelMetadata;
}

internal sealed class FileListResponse : bql
{
    public List<FileRecord2> FileResponses;
}

/// <summary>
/// Sequential layout with 4-byte packing and a declared size of 28 bytes, so the struct takes at
/// least 28 bytes when marshaled; reordering or retyping the two fields changes that native layout.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 4, Size = 28)]
internal struct GeometryRecord
{
    public bgc Primary;
    public bym Secondary;
}

internal sealed class ModelEntry2
{
    public string Code;
    public List<amj> Items;
    public bool IsLocked;
    public bool IsHidden;
    public ef Owner;
    public string Label;
    public bool IsDefault;
    public bool IsPublished;
}

public sealed class PluginSettingsData : Calbedex.Plugins.Core.Shared.Models.Plugin_AbstractData
{
    public bool IsVisible;
    public bool IsEnabled;
}

internal sealed class UserAccess : ajm
{
    public List<qp> AccessibleProjects;
}

public sealed class TypedValue
{
    public RuleSets.RuleSet Value;
    public int? Index;
}

/// <summary>
/// A struct holding lists: copying a ClipState copies only the list references, so both copies
/// share and mutate the same Planes list.
/// </summary>
public struct ClipState
{
    public string Type;
    public int Version;
    public List<PlaneData> Planes;
    /// <summary>
    /// Nullable struct; null means no oriented box is set, and reading Value while HasValue is
    /// false throws.
    /// </summary>
    public OrientedBoxData? OrientedBox;
    public bool Enabled;
    public bool Linked;
}

public struct OrientedBoxData
{
    public string Type;
    public int Version;
    public bool Enabled;
    public List<List<double>> Box;
    public List<double> Rotation;
}

public struct PlaneData
{
    public string Type;
    public int Version;
    public List<double> Normal;
    public double Distance;
    public bool Enabled;
}

internal sealed class ConnectionInfo
{
    public string Host;
    public string UserName;
    public string Token;
}

internal sealed class ModelSet
{
    public bool IsLoaded;
    public List<ModelInfo> Models;
    public List<ModelEntry> Sources;
    public string Name;
}

internal sealed class ProjectFolderList : atp<FolderCollection>
{
    public long ProjectID;
}

internal sealed class FolderCollection : ajm
{
    public List<FolderInfo> Folders;
}

internal sealed class BoundingData
{
    public string Name;
    public string Type;
    public double MinX;
    public double MinY;
    public double MinZ;
    public double MaxX;
    /// <summary>
    /// MinY, MinZ and the two fields before them default to 0 when unset, while MaxY onward are
    /// nullable and default to null, so an unset minimum can't be told apart from a real zero.
    /// </summary>
    public double? MaxY;
    public double? MaxZ;
    public double? Offset;
    public double? Scale;
    public double? Rotation;
}

internal sealed class ProjectContext : ajm
{
    public qp Project;
}

internal sealed class PropertyMapping
{
    public string Name;
    public List<bpd> Changes;
    public bool IsValid;
    public bool IsRequired;
    public bpd Source;
    public string Target;
}

internal sealed class MappingEventArgs : EventArgs
{
    public bool IsChanged;
    public bool IsValid;
}

/// <summary>
/// Three independent lists of the same element type; nothing here stops one item from appearing in
/// more than one list.
/// </summary>
internal sealed class ListPair<T>
{
    public List<T> Added;
    public List<T> Removed;
    public List<T> Unchanged;
}

internal sealed class PropertyGroup
{
    public string Name;
    public List<string> Values;
    /// <summary>
    /// Bounds, step and default are each nullable, so a group can have no lower bound, no upper
    /// bound or no step.
    /// </summary>
    public double? MinValue;
    public double? MaxValue;
    public double? Step;
    public double? Default;
}

internal sealed class ModelInfo
{
    public string Name;
    public string Guid;
    public string Path;
    public BoundingData Placement;
    public PropertyGroup Properties;
}

internal sealed class ProjectSettings : ajm
{
    /// <summary>
    /// Both are nullable and stay null until a value is stored.
    /// </summary>
    public long? LatestProjectID;
    public DateTime? LastLogProjectOpen;
}

internal sealed class ResponseWrapper : ajm
{
    public byg ResponseEnum;
}
