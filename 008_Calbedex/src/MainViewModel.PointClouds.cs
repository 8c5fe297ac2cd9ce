/*
 * Exports a list of point cloud files into a capture group and returns a success or failure
 * result. Input is checked first. A group with no Guid is created before the loop, then each file
 * is opened and uploaded in list order. Helpers built from the one shared host record progress,
 * collect exported ids and build failure results.
 */
using System;
using System.Collections.Generic;
using Calbedex.Plugins.Core.PointClouds.Frontend.Models;

internal sealed class PointCloudExporter
{
    private readonly ExportHost host;
    private readonly ExportResultFactory resultFactory;
    private readonly ExportLog log;
    private readonly FileUploader uploader;
    private readonly FileOpener fileOpener;

    internal PointCloudExporter(ExportHost exportHost)
    {
        host = exportHost;
        resultFactory = new ExportResultFactory(exportHost);
        log = new ExportLog(exportHost);
        uploader = new FileUploader(resultFactory);
        fileOpener = new FileOpener(exportHost, resultFactory);
    }

    public PluginWeb_PointCloudExportResult ExportPointClouds(
        long eventId,
        List<PluginWeb_PointCloudFile> filesToExport,
        PluginWeb_PointCloudCaptureGroup captureGroup)
    {
        var assetId = 0L;
        // Counts finished uploads and goes into every failure result; a failure on the third file
        // reports 2.
        var requestID = 0;

        // Runs before validation, so a null list logs a count of 0.
        log.SetFileCount(filesToExport?.Count ?? 0);
        log.SetStatus(ExportStage.Started, requestID);

        var validationError = ValidateInput(filesToExport, captureGroup);
        if (validationError != null)
        {
            return validationError;
        }

        Logger.Debug("Starting point cloud export");

        try
        {
            // A group is created only when its Guid is null or empty; the new Guid is stored on
            // both the group and the host.
            if (string.IsNullOrEmpty(captureGroup.Guid))
            {
                captureGroup.Guid = uploader.CreateCaptureGroup(eventId, captureGroup.Name);
                host.SetCaptureGroupGuid(captureGroup.Guid);
            }

            // A Guid that is not a number throws FormatException, which the catch turns into a
            // failure result.
            assetId = long.Parse(captureGroup.Guid);

            for (var i = 0; i < filesToExport.Count; i++)
            {
                var pluginWebFile = filesToExport[i];
                log.SetProgress(ExportStage.Reading, pluginWebFile.Name, i);

                var pointCloudFile = fileOpener.Open(pluginWebFile);
                if (pointCloudFile == null)
                {
                    return resultFactory.Failure(requestID);
                }

                // Disposes the opened file whether the upload fails, throws or succeeds.
                using (pointCloudFile)
                {
                    log.SetProgress(ExportStage.Uploading, pointCloudFile.Path, i);

                    if (!uploader.Upload(pointCloudFile, eventId, assetId))
                    {
                        return resultFactory.Failure(requestID);
                    }

                    resultFactory.AddExported(pointCloudFile.Id);
                    // Advances only after the file's id is recorded as exported.
                    requestID++;
                }
            }

            return PluginWeb_PointCloudExportResult.Success(
                Edits.ExportCompleted.Translate());
        }
        catch (Exception ex)
        {
            Logger.Error("Point cloud export failed", ex);
            return resultFactory.Failure(requestID);
        }
    }

    /// <summary>
    /// Returns null for valid input; the file list is checked before the group name, and a name of
    /// only spaces fails.
    /// </summary>
    private static PluginWeb_PointCloudExportResult ValidateInput(
        List<PluginWeb_PointCloudFile> filesToExport,
        PluginWeb_PointCloudCaptureGroup captureGroup)
    {
        if (filesToExport == null || filesToExport.Count == 0)
        {
            Logger.Warn("No files to export");
            return PluginWeb_PointCloudExportResult.Error(
                Edits.NoFilesToExport.Translate());
        }

        if (captureGroup == null || string.IsNullOrWhiteSpace(captureGroup.Name))
        {
            Logger.Warn("No scanning name");
            return PluginWeb_PointCloudExportResult.Error(
                Edits.NoScanningName.Translate());
        }

        return null;
    }
}

internal sealed class PointCloudIdParser : ValueParserBase<EntityId>
{
    internal override EntityId Parse(string value)
    {
        return EntityId.Parse(value);
    }
}
