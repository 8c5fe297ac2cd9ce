/*
 * Plain data holders with public fields and no behaviour, used as requests, responses, event
 * arguments and settings by the contracts elsewhere. Classes derived from RequestBase<T> tie a
 * request to its result type; for example, FolderRequest yields FolderCollection. Several
 * responses derive from ModelBase or ResponseBase. Nullable fields such as ParentID, the
 * coordinate offsets and scales, and the recent-project values can be left null.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using Calbedex.Plugins.Core.Shared.Models;

internal sealed class FolderCollection : ModelBase
{
  public List<FolderRecord> Folders;
}

public sealed class MeasuredValue
{
  public double  Amount;
  public Vector3 Unit;
}

internal sealed class ColumnConfig
{
  public string PrimaryName;
  public string SecondaryName;
  public bool   IsRequired;
  public bool   IsHidden;
}

internal sealed class FileRecord : ResponseBase
{
  public string   FileId;
  public string   FileName;
  public DateTime UpdatedDate;
  public long     DisciplineId;
}

internal sealed class FolderRecord
{
  public long       Id;
  /// <summary>
  /// Nullable, so a folder record can exist without a parent id.
  /// </summary>
  public long?      ParentID;
  public string     Name;
  public bool       CanWrite;
  public List<long> RequiredDrawingMetadata;
  public List<long> RequiredModelMetadata;
}

internal sealed class ConnectionInfo
{
  public string HostName;
  public string UserName;
  public string Password;
}

internal sealed class StateChangedEventArgs : EventArgs
{
  public bool IsConnected;
  public bool IsBusy;
}

internal sealed class NameValuePair
{
  public string Key;
  public string Value;
}

internal sealed class CoordinateRecord
{
  public string  Label;
  public string  Code;
  public double  MinX;
  public double  MinY;
  public double  MaxX;
  public double  MaxY;
  /// <summary>
  /// The offsets and scales are nullable while the bounds are not, so consumers check HasValue
  /// before applying them.
  /// </summary>
  public double? OffsetX;
  public double? OffsetY;
  public double? OffsetZ;
  public double? ScaleX;
  public double? ScaleY;
}

internal sealed class MeasurementRecord
{
  public string Label;
  public double Value;
  public int    Width;
  public int    Height;
  public int    Rows;
  public int    Columns;
  public double StartOffset;
  public double EndOffset;
}

internal sealed class ProjectNode : ModelBase
{
  public ProjectModel Project;
}

/// <summary>
/// Groups a client with its endpoint and command sets. Commands uses the ServiceCommands base type,
/// so different command classes can share one list.
/// </summary>
public struct ServiceBinding
{
  public IClientService        Client;
  public ServiceEndpoint       Endpoint;
  public List<ServiceCommands> Commands;
}

public sealed class SelectionChangedArgs : EventArgs
{
  public bool   IsSelected;
  public bool   IsCleared;
  public Item   Selection;
  public string Message;
}

internal sealed class InvocationRecord
{
  public string     TypeName;
  public string     MethodName;
  public MethodBase Method;
  public object[]   Arguments;
  public bool       IsSuccessful;
}

public struct SceneTransform
{
  public string             Type;
  public int                Version;
  public bool               Enabled;
  /// <summary>
  /// Box is a list of double lists and Rotation a flat list of doubles, so the types do not fix
  /// their sizes.
  /// </summary>
  public List<List<double>> Box;
  public List<double>       Rotation;
}

internal sealed class FileResponseCollection : ResponseBase
{
  public List<FileRecord> FileResponses;
}

public abstract class ServiceCommands
{
  /// <summary>
  /// Each command class must supply this. RegisterCommands in IServiceHost and IClientService
  /// accepts only ServiceCommands subclasses.
  /// </summary>
  public abstract string CommandsNamespace
  {
    get;
  }
}

internal sealed class LanguagePack : ModelBase
{
  public string                     LanguageID;
  public string                     LanguageValue;
  public Dictionary<string, string> Translations;
}

internal sealed class ProjectList : ModelBase
{
  public List<ProjectModel> AccessibleProjects;
}

public sealed class PluginOptionsData : Plugin_AbstractData
{
  public bool IsEnabled;
  public bool IsVisible;
}

/// <summary>
/// The generic argument names the result: IResourceResolver.ResolveProjects takes this request and
/// returns ProjectsResult.
/// </summary>
internal sealed class ProjectRequest : RequestBase<ProjectsResult>
{
  public long ProjectID;
}

public struct ServiceSettings
{
  /// <summary>
  /// Passed to IClientService.Initialize. IsEnabled is nullable, so it can be left unset as well as
  /// set to true or false.
  /// </summary>
  public Action<string, Exception> ErrorHandler;
  public bool?                     IsEnabled;
  public Uri                       BaseUri;
}

internal struct Margins
{
  public int Left;
  public int Top;
  public int Right;
  public int Bottom;
}

/// <summary>
/// Produced by ILogger.CreateEntry or CreateEntryWithFactory and turned back into text by
/// ILogger.FormatEntry.
/// </summary>
internal sealed class NamePair
{
  public string Name;
  public string Description;
}

internal sealed class RecentProjectState : ModelBase
{
  public long?     LatestProjectID;
  public DateTime? LastLogProjectOpen;
}

internal sealed class FolderRequest : RequestBase<FolderCollection>
{
  public long ProjectID;
}

internal sealed class ReportSettings
{
  public bool               IsEnabled;
  public List<ReportItem>   Columns;
  public List<ImportRecord> Filters;
  public string             Title;
}

internal delegate object ScriptCallback(ScriptContext context, object[] arguments, float[] values);
