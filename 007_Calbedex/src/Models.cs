/*
 * Data holders with public fields and no behaviour: records for projects, labels, exports,
 * imports, tasks, colour stops, bounds, shapes, uploads and language strings, plus a doubly linked
 * tree node. Several derive from EntityBase or EntityBase2<T>. ProjectFolders and LanguageRecord
 * are EntityBase types themselves and also serve as T for ProjectFilterRequest and LanguageQuery.
 * CacheKeyType and EntityFactoryBase are abstract and leave their behaviour to derived classes.
 */
using System;
using System.Collections.Generic;

internal sealed class ProjectReference : EntityBase
{
    public AccessibleProject Project;
}

internal sealed class LabelSet
{
    public string Primary;
    public string Secondary;
    public string Tertiary;
}

/// <summary>
/// Derived types supply CommandsNamespace, and IWebViewSession.RegisterCommands constrains its
/// argument to this type, so only such types can be registered there.
/// </summary>
public abstract class CacheKeyType
{
    public abstract string CommandsNamespace { get; }
}

internal struct Margins
{
    public int Left;
    public int Top;
    public int Right;
    public int Bottom;
}

/// <summary>
/// The tree is held through Parent, FirstChild, LastChild, NextSibling and PreviousSibling
/// references, and nothing here keeps them in step. Inserting or removing a node means updating
/// every link into and out of it.
/// </summary>
[BuildFlag(2)]
[Version(0)]
internal sealed class TreeNode
{
    public NodeEndpoint Source;
    public NodeEndpoint Target;
    public long Timestamp;
    public double Weight;
    public int Depth;
    public int Rank;
    public int Count;
    public NodeKind Kind;
    public TreeNode Parent;
    public TreeNode FirstChild;
    public TreeNode NextSibling;
    public TreeNode PreviousSibling;
    public TreeNode LastChild;
    public NodeBounds Bounds;
    public NodeStyle Style;
    internal bool IsExpanded;
    internal NodeOwner Owner;
}

internal sealed class ProjectFilterRequest : EntityBase2<ProjectFolders>
{
    public long ProjectID;
}

internal sealed class ExportRequest
{
    public string Title;
    public List<ExportItem> Items;
    public bool IncludeHidden;
    public bool Recursive;
    public ExportItem Template;
    public string Description;
}

internal sealed class TaskEntry
{
    public string Name;
    public string Code;
    public string Notes;
    public List<ColorStop> Segments;
    public TaskOwner Owner;
}

internal sealed class ModelImportSettings
{
    public string Title;
    public List<PointCloudOption> Entries;
    public bool IsReadOnly;
    public bool IsVisible;
    public ImportOptions Options;
    public string Description;
    public bool IsDirty;
    public bool IsLocked;
}

internal sealed class LanguageQuery : EntityBase2<LanguageRecord>
{
    public long ProjectID;
}

/// <summary>
/// Sequential layout with 4-byte packing and Size = 28 fixes the field order and a 28-byte total
/// when marshalled. Changing the type of First or Second changes that layout.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 4, Size = 28)]
internal struct ViewportPair
{
    public ViewportOrigin First;
    public Endpoint Second;
}

public sealed class SelectionChangedArgs : EventArgs
{
    public bool IsSelected;
    public bool IsHighlighted;
    public Logger2 Item;
    public string Message;
}

internal sealed class ColorStop
{
    public string Name;
    public double Value;
    public int Red;
    public int Green;
    public int Blue;
    public int Alpha;
    public double Min;
    public double Max;
}

/// <summary>
/// Copying a ClipVolume copies the Planes reference, not the list, so all copies share one list of
/// planes.
/// </summary>
public struct ClipVolume
{
    public string Type;
    public int Version;
    public List<ClipPlane> Planes;
    public ViewBoxSettings? OrientedBox;
    public bool Enabled;
    public bool Linked;
}

internal sealed class BoundingBox
{
    public double X;
    public double Y;
    public double Width;
    public double Height;
    public bool IsVisible;
}

internal sealed class BuildingQuery : EntityBase2<EnumResponse>
{
    public long ProjectID;
    public List<long> BuildingModelIds;
}


internal sealed class ProjectFolders : EntityBase
{
    public List<ItemNode> Folders;
}

internal sealed class ModelUpload
{
    public string Name;
    public string Path;
    public string Hash;
    public ShapeMetrics Bounds;
    public CoordinateOverride Metadata;
}

public sealed class ScopedValue
{
    public UploadSettings.UploadScope Scope;
    public int? Index;
}

internal sealed class LanguageRecord : EntityBase
{
    public string LanguageID;
    public string LanguageValue;
    public Dictionary<string, string> Translations;
}

internal sealed class ShapeMetrics
{
    public string Name;
    public string Code;
    public double X;
    public double Y;
    public double Z;
    public double Scale;
    /// <summary>
    /// Min through Ratio are nullable, so null marks an unset value apart from 0. The non-nullable
    /// fields always hold a number, 0 by default.
    /// </summary>
    public double? Min;
    public double? Max;
    public double? Offset;
    public double? Tolerance;
    public double? Ratio;
}

/// <summary>
/// Each method requires T to be a class with a public parameterless constructor that implements
/// IRecordAdapter&lt;T&gt; for itself. Load takes T by ref, so an implementation may replace the
/// caller's instance rather than only fill it.
/// </summary>
internal abstract class EntityFactoryBase
{
    public abstract void Register<T>(IValueHolder holder) where T : class, IRecordAdapter<T>, new();
    public abstract T Create<T>() where T : class, IRecordAdapter<T>, new();
    public abstract void Load<T>(ref T value) where T : class, IRecordAdapter<T>, new();
}

internal sealed class CodeLabel
{
    public string Code;
    public string Label;
}
