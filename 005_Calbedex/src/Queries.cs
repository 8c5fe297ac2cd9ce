/*
 * Defines query and response shapes: each query class derives from EntityBase with its response
 * type as the generic argument and adds the project id, plus a folder id or a list of building
 * model ids where needed. Responses extend LogRecordBase or FileItem and carry the returned lists
 * or a ResponseCode.
 */
using System;
using System.Collections.Generic;

internal sealed class BrvProjectQuery : EntityBase<ProjectEnvelope>
{
    public long ProjectID;
}

internal sealed class BlzProjectQuery : EntityBase<ProjectRecordB>
{
    public long ProjectID;
}

internal sealed class FolderListQuery : EntityBase<FolderResponse>
{
    public long ProjectID;
}

internal sealed class FolderItemQuery : EntityBase<FolderRecord>
{
    public long ProjectID;
    public long FolderID;
}

internal sealed class BuildingModelQuery : EntityBase<ResponseEnumResult>
{
    public long ProjectID;
    /// <summary>
    /// Like every reference field here, null until assigned.
    /// </summary>
    public List<long> BuildingModelIds;
}

internal sealed class FolderResponse : LogRecordBase
{
    public List<FolderSummary> Folders;
}

internal sealed class AccessibleProjectsResponse : LogRecordBase
{
    public List<UserProfile> AccessibleProjects;
}

internal sealed class FileListResponse : FileItem
{
    public List<FileRecord> FileResponses;
}

internal sealed class FileRecord : FileItem
{
    public string FileId;
    public string FileName;
    public DateTime UpdatedDate;
    public long DisciplineId;
}

internal sealed class ResponseEnumResult : LogRecordBase
{
    public ResponseCode ResponseEnum;
}
