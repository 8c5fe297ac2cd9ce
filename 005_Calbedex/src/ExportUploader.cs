/*
 * Turns export items into processing requests and submits them through the workspace service, and
 * separately asks that service for a batch run over a list of version ids. CreateBatch builds one
 * request per item, validates them all before submitting any, then submits them in order and stops
 * at the first failure. The project id and server version id given to the constructor go into
 * every request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calbedex.Plugins.Core.Upload.RPC.Models;

/// <summary>
/// Builds upload requests from export items and submits them.
/// </summary>
internal sealed class ExportUploader : IBatchService
{
    private readonly IWorkspaceService service;
    private readonly long projectId;
    private readonly long serverVersionId;

    public ExportUploader(IWorkspaceService service, long projectId, long serverVersionId)
    {
        this.service = service;
        this.projectId = projectId;
        this.serverVersionId = serverVersionId;
    }

    /// <summary>
    /// Returns FAILED with the invalid-format message when validation fails, when a submit throws
    /// or when a submit returns false; otherwise it returns SUCCESS with no message.
    /// </summary>
    public UploadResult CreateBatch(List<ExportItem> exportItems)
    {
        Logger.Debug(ResourceStringCache.GetString(-1250857351), null);

        List<ProcessRequest> requests = exportItems.Select(this.CreateRequest).ToList();
        // Validation runs over the whole list first, so one bad request means nothing at all is
        // submitted.
        if (!ValidateRequests(requests))
        {
            return new UploadResult(ButtonResources.InvalidFormat, ExportStatus.FAILED);
        }

        foreach (ProcessRequest requestBatch in requests)
        {
            // These counts are only logged: ParentId 5 with three file ids logs 1 and 2, and
            // ParentId 0 with three file ids logs 0 and 3.
            int notRootFiles = requestBatch.ParentId != 0L ? 1 : 0;
            int rootFiles = requestBatch.FileIds.Count - notRootFiles;
            Logger.Info(string.Format(ResourceStringCache.GetString(-1250872627), notRootFiles, rootFiles), null);
            bool requestSent;

            try
            {
                requestSent = this.service.Submit(requestBatch);
            }
            catch (Exception e)
            {
                Logger.Error(ResourceStringCache.GetString(-1250857317), e);
                // Requests submitted earlier in the loop are left as they are; the method just
                // returns.
                return new UploadResult(ButtonResources.InvalidFormat, ExportStatus.FAILED);
            }

            if (!requestSent)
            {
                Logger.Error(ResourceStringCache.GetString(-1250857296), null);
                return new UploadResult(ButtonResources.InvalidFormat, ExportStatus.FAILED);
            }
        }

        Logger.Info(ResourceStringCache.GetString(-1250857233), null);
        return new UploadResult(null, ExportStatus.SUCCESS);
    }

    /// <summary>
    /// One validator checks the whole list and the method returns false at the first failing
    /// request, so later requests are not checked.
    /// </summary>
    private static bool ValidateRequests(List<ProcessRequest> requests)
    {
        RequestValidator validator = new RequestValidator();
        foreach (ProcessRequest request in requests)
        {
            if (!validator.Validate(request).IsValid)
            {
                Logger.Error(ResourceStringCache.GetString(-1250857720), null);
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Any exception from GetBatch is wrapped in an UploadException, then the result is mapped:
    /// RUN_CREATED gives SUCCESS, INCOMPLETE_RUN_EXISTED and FAILED give FAILED, and ERROR or any
    /// other value gives ERROR.
    /// </summary>
    public UploadOutcome LookupIds(List<long> versionIds)
    {
        BatchResult batchResult;

        Logger.Info(string.Format(ResourceStringCache.GetString(-1250857689), versionIds.Count), null);
        try
        {
            batchResult = this.service.GetBatch(versionIds);
        }
        catch (Exception e)
        {
            throw new UploadException(ResourceStringCache.GetString(-1250857635), e);
        }

        switch (batchResult)
        {
            case BatchResult.INCOMPLETE_RUN_EXISTED:
                Logger.Info(ResourceStringCache.GetString(-1250857570), null);
                return UploadOutcome.FAILED;
            case BatchResult.RUN_CREATED:
                Logger.Info(ResourceStringCache.GetString(-1250857511), null);
                return UploadOutcome.SUCCESS;
            case BatchResult.FAILED:
                Logger.Info(ResourceStringCache.GetString(-1250857984), null);
                return UploadOutcome.FAILED;
            case BatchResult.ERROR:
            default:
                Logger.Error(ResourceStringCache.GetString(-1250857901), null);
                return UploadOutcome.ERROR;
        }
    }

    private static ProcessRequest BuildRequest(ExportItem item, long projectId, long serverVersionId)
    {
        ProcessRequest request = new ProcessRequest();
        List<ExportRecord> records = item.GetChildRecords();
        // FileIds is null when the item returns no child record list, and empty when that list is
        // empty.
        request.FileIds = records?.Select(record => record.Info.Id).ToList();
        request.ServerVersionId = serverVersionId;
        // Without a record, ParentId falls back to 0 and Sessions falls back to an empty list.
        request.ParentId = item.GetRecord()?.Info.ParentId ?? 0L;
        request.Sessions = item.GetRecord()?.Details.Sessions ?? new List<SessionInfo>();

        // Options stays null for an item without a record; otherwise it carries that record's id
        // and the project id, with all three flags off.
        UploadOptions2 options = null;
        if (item.GetRecord() != null)
        {
            options = new UploadOptions2();
            options.FileId = item.GetRecord().Info.Id;
            options.ProjectId = projectId;
            options.SetAutoUpdated(false);
            options.SetHideStakes(false);
            options.SetHasStakes(false);
        }

        request.Options = options;
        return request;
    }

    private ProcessRequest CreateRequest(ExportItem item)
    {
        return BuildRequest(item, this.projectId, this.serverVersionId);
    }
}
