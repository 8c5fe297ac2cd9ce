/*
 * Exports a list of point cloud files into one capture group and uploads each one, reporting
 * progress along the way. Input is checked first; if the group has no id yet, one is created and
 * stored through the plugin. Files are then exported to a disposable context, uploaded and marked
 * as uploaded, one at a time in order. The first failure or exception stops the run and returns
 * the status handler's result with the count uploaded so far. The uploader and the file exporter
 * share one status handler, which builds those partial results.
 */
using System;
using System.Collections.Generic;
using Calbedex.Plugins.Core.PointClouds.Frontend.Models;

internal sealed class PointCloudExportService
{
    private readonly PluginBase plugin;
    private readonly PointCloudStatusHandler statusHandler;
    private readonly ProgressTracker progressTracker;
    private readonly PointCloudUploader uploader;
    private readonly PointCloudFileExporter fileExporter;

    internal PointCloudExportService(PluginBase plugin)
    {
        this.plugin = plugin;
        statusHandler = new PointCloudStatusHandler(plugin);
        progressTracker = new ProgressTracker(plugin);
        uploader = new PointCloudUploader(statusHandler);
        fileExporter = new PointCloudFileExporter(plugin, statusHandler);
    }

    public PluginWeb_PointCloudExportResult ExportPointClouds(long projectId, List<PluginWeb_PointCloudFile> files, PluginWeb_PointCloudCaptureGroup captureGroup)
    {
        int exportedCount = 0;

        // Reported before validation, so a null list counts as 0.
        progressTracker.UpdateCount(files?.Count ?? 0);
        progressTracker.ReportProgress(ExportStage.Preparing, exportedCount);

        PluginWeb_PointCloudExportResult validationError = Validate(files, captureGroup);
        if (validationError != null)
        {
            return validationError;
        }

        Logger.Info(ResourceStringCache.GetString(-1250828279), null);

        try
        {
            if (string.IsNullOrEmpty(captureGroup.Guid))
            {
                captureGroup.Guid = uploader.CreateCaptureGroup(projectId, captureGroup.Name);
                plugin.StoreCaptureGroupGuid(captureGroup.Guid);
            }

            // The id must parse as a decimal long; otherwise the FormatException is handled by the
            // catch below.
            long captureGroupId = long.Parse(captureGroup.Guid);

            for (int index = 0; index < files.Count; index++)
            {
                PluginWeb_PointCloudFile file = files[index];
                progressTracker.ReportProgress(ExportStage.Exporting, file.Name, index);

                // A null context ends the run, and files already uploaded stay counted.
                ExportContext context = fileExporter.Export(file);
                if (context == null)
                {
                    return statusHandler.GetExportResult(exportedCount);
                }

                // The context is disposed whether or not the upload succeeds.
                using (context)
                {
                    progressTracker.ReportProgress(ExportStage.Uploading, context.FileName, index);

                    if (!uploader.UploadFile(context, projectId, captureGroupId))
                    {
                        return statusHandler.GetExportResult(exportedCount);
                    }

                    statusHandler.SetUploadedStatus(context.UploadId);
                    exportedCount++;
                }
            }

            return PluginWeb_PointCloudExportResult.Success(ButtonResources.ExportSucceeded.Localize());
        }
        catch (Exception exception)
        {
            Logger.Error(ResourceStringCache.GetString(-1250828241), exception);
            return statusHandler.GetExportResult(exportedCount);
        }
    }

    /// <summary>
    /// Returns null when the input is usable; the file list is checked before the capture group.
    /// </summary>
    private static PluginWeb_PointCloudExportResult Validate(List<PluginWeb_PointCloudFile> files, PluginWeb_PointCloudCaptureGroup captureGroup)
    {
        if (files == null || files.Count == 0)
        {
            Logger.Warning(ResourceStringCache.GetString(-1250828218), null);
            return PluginWeb_PointCloudExportResult.Error(ButtonResources.NoFilesToExport.Localize());
        }

        if (captureGroup == null || string.IsNullOrWhiteSpace(captureGroup.Name))
        {
            Logger.Warning(ResourceStringCache.GetString(-1250828163), null);
            return PluginWeb_PointCloudExportResult.Error(ButtonResources.MissingCaptureGroupName.Localize());
        }

        return null;
    }
}
