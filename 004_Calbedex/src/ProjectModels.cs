/*
 * Plain data carriers for project, folder and file queries and replies. Each query derives from
 * ProjectRequestBase with its reply type as the argument, matching the IServiceLocator method that
 * takes it: ProjectQuery to ProjectReply, FolderQuery to FolderReply, TaskQuery to bbj.
 */
using System;
using System.Collections.Generic;
using Calbedex.Plugins.Core.Shared.Models;

internal sealed class FolderInfo {
    public long ID;
    /// <summary>
    /// Nullable, so a folder record can carry no parent id.
    /// </summary>
    public long? ParentID;
    public string Name;
    public bool CanWrite;
    public List<long> RequiredDrawingMetadata;
    public List<long> RequiredModelMetadata;
}

internal sealed class FileRecord : cbb {
    public string FileId;
    public string FileName;
    public DateTime UpdatedDate;
    public long DisciplineId;
}

/// <summary>
/// IPluginFactory.ResolveFileList returns this type.
/// </summary>
internal sealed class FileListResponse : cbb {
    public List<FileRecord> FileResponses;
}

internal sealed class ProjectReply : RequestBase {
    public ky Project;
}

internal sealed class ProjectListReply : RequestBase {
    public List<ky> AccessibleProjects;
}

internal sealed class ProjectQuery : ProjectRequestBase<ProjectReply> {
    public long ProjectID;
}

internal sealed class FolderQuery : ProjectRequestBase<FolderReply> {
    public long ProjectID;
}


internal sealed class TaskQuery : ProjectRequestBase<bbj> {
    public long ProjectID;
}

internal sealed class FileEntry {
    public string FileName;
    public string GUID;
    public long FolderID;
}

internal sealed class LoginInfo {
    public string UserName;
    public string Password;
}

internal sealed class ConnectionInfo {
    public string Url;
    public string ApiKey;
    public bool IsSecure;
    public bool IsEnabled;
}

internal sealed class LabelPair {
    public string Label;
    public string Title;
}

/// <summary>
/// IProjectDataSource.GetPlugins returns lists of this type.
/// </summary>
public sealed class ViewerOptionsData : Plugin_AbstractData {
    public bool IsReadOnly;
    public bool IsLocked;
}
