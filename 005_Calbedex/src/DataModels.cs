/*
 * Holds plain data as public fields with no behaviour, plus two abstract bases: one exposing a
 * commands namespace, and a generic upload handler that loads a file from an input, stores it to
 * an output and reports its status. ViewportRect, ReportSettings and PluginBundle2 are structs, so
 * assigning one copies its fields, though a List, Uri or delegate field in the copy still refers
 * to the same object.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Calbedex.Plugins.Core.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal struct ViewportRect
{
    public int Left;
    public int Top;
    public int Right;
    public int Bottom;
}

public abstract class CommandProviderBase
{
    public abstract string CommandsNamespace { get; }
}

/// <summary>
/// LoadFile returns the same PluginWeb_File type that StoreFile and UpdateStatus accept, and
/// UpdateStatus takes a nullable id, so null can be passed when there is no entity id.
/// </summary>
internal abstract class FileUploadHandlerBase<TInput, TOutput>
{
    public abstract PluginWeb_File LoadFile(TInput input);

    public abstract void StoreFile(PluginWeb_File file, TOutput output);

    public abstract void UpdateStatus(PluginWeb_File file, BoxStatusData status, EntityId? id);
}

internal sealed class ItemSelection
{
    public string Label;
    public List<ComponentBase> Options;
    public bool IsRequired;
    public bool IsVisible;
    public ComponentBase DefaultOption;
    public string Description;
}

internal sealed class StateChangedEventArgs : EventArgs
{
    public bool IsCancelled;
    public bool IsHandled;
}

public struct ReportSettings
{
    public Action<string, Exception> ErrorHandler;
    public bool? ShowDialog;
    public Uri ReportUri;
}

internal sealed class PropertyChangeSet
{
    public string Key;
    public List<ItemEntry> Changes;
    public bool IsNew;
    public bool IsDirty;
    public PropertyOwner Owner;
    public string Status;
    public bool IsLocked;
    public bool IsReadOnly;
}

internal sealed class ScriptCallRecord
{
    public string TypeName;
    public string MemberName;
    /// <summary>
    /// MethodBase comes from System.Reflection, so Method can describe either a method or a
    /// constructor.
    /// </summary>
    public MethodBase Method;
    public object[] Arguments;
    public bool IsStatic;
}

[Version(2)]
[Marker(0)]
internal sealed class SpatialNode
{
    public PointVector Min;
    public PointVector Max;
    public long Id;
    public double Weight;
    public int Depth;
    public int ChildCount;
    public int Index;
    public NodeState Data;
    /// <summary>
    /// The five SpatialNode link fields let nodes form trees and chains; any link left unset is
    /// null.
    /// </summary>
    public SpatialNode Left;
    public SpatialNode Right;
    public SpatialNode Previous;
    public SpatialNode Next;
    public SpatialNode Sibling;
    public NodeOwner Owner;
    public NodeLayer Layer;
    internal bool IsVisible;
    internal NodeRenderer Renderer;
}

public sealed class LinkedItem
{
    public ButtonResources.ItemKey Item;
    public int? Position;
}

public sealed class ExtendedPluginData : Plugin_AbstractData
{
    public bool IsEnabled;
    public bool IsReadOnly;
}

public struct PluginBundle2
{
    public ActiveCommand Source;
    public UploadDescriptor Target;
    public List<CommandProviderBase> Elements;
}


internal sealed class MeasurementRecord
{
    public string Code;
    public string Name;
    public double Left;
    public double Top;
    public double Right;
    public double Bottom;
    /// <summary>
    /// Unlike the four bounds, these values are nullable, so null stays distinct from zero.
    /// </summary>
    public double? Scale;
    public double? Rotation;
    public double? Elevation;
    public double? Offset;
    public double? Threshold;
}

internal sealed class NameMappingPair
{
    public string Source;
    public string Target;
}
