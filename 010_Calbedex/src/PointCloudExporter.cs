/*
 * Uploads a list of point-cloud files into a project under one capture group and reports progress
 * while it works. The constructor wires a controller, a progress tracker, an uploader and a point
 * exporter around the same plugin. Export validates the input, resolves the capture group's
 * numeric ID, then converts and uploads each file in order. The first failed conversion or upload,
 * or any exception, stops the run and returns the controller's result for the count uploaded so
 * far.
 */
using System;
using System.Collections.Generic;
using Calbedex.Plugins.Core.PointClouds.Frontend.Models;

internal sealed class PointCloudExporter
{
    private readonly PointCloudPluginBase plugin;
    private readonly PointCloudController controller;
    private readonly ProgressTracker progress;
    private readonly CadFileUploader uploader;
    private readonly PointExporter pointExporter;

    internal PointCloudExporter(PointCloudPluginBase plugin)
    {
        this.plugin = plugin;
        controller = new PointCloudController(plugin);
        progress = new ProgressTracker(plugin);
        uploader = new CadFileUploader(controller);
        pointExporter = new PointExporter(plugin, controller);
    }

    public PluginWeb_PointCloudExportResult Export(long projectId, List<PluginWeb_PointCloudFile> files, PluginWeb_PointCloudCaptureGroup captureGroup)
    {
        int uploaded = 0;
        // The progress total is set before validation, so a null list reports zero.
        progress.UpdateProgress(files?.Count ?? 0);
        progress.ReportStage(ProgressStage.Starting, uploaded);
        PluginWeb_PointCloudExportResult validation = ValidateInput(files, captureGroup);
        if (validation != null)
        {
            return validation;
        }
        Logger.LogInfo(StringResolver.ResolveString(194140895), null);
        try
        {
            // With no Guid, one is obtained from the uploader by project and group name, written
            // back onto the caller's object, and selected in the plugin.
            if (string.IsNullOrEmpty(captureGroup.Guid))
            {
                captureGroup.Guid = uploader.GetInvariantValue(projectId, captureGroup.Name);
                plugin.SelectCaptureGroup(captureGroup.Guid);
            }
            // The Guid must parse as a long; if it does not, the exception is caught below and the
            // result reports zero uploads.
            long captureGroupId = long.Parse(captureGroup.Guid);
            for (int index = 0; index < files.Count; index++)
            {
                PluginWeb_PointCloudFile file = files[index];
                progress.ReportStageDetail(ProgressStage.Reading, file.Name, index);
                CadExportPackage package = pointExporter.CreatePackage(file);
                if (package == null)
                {
                    // A null package ends the whole export, not just this file; earlier uploads
                    // stay done and are counted.
                    return controller.CreateExportResult(uploaded);
                }
                // The package is disposed whether the upload succeeds or returns early.
                using (package)
                {
                    progress.ReportStageDetail(ProgressStage.Converting, package.ProjectName, index);
                    if (!uploader.UploadFile(package, projectId, captureGroupId))
                    {
                        return controller.CreateExportResult(uploaded);
                    }
                    // A sheet is marked and counted only after its upload succeeded.
                    controller.MarkUploaded(package.sheetId);
                    uploaded++;
                }
            }
            return PluginWeb_PointCloudExportResult.Success(Messages.Message194145788.Localize());
        }
        catch (Exception ex)
        {
            Logger.LogFatal(StringResolver.ResolveString(194140921), ex);
            return controller.CreateExportResult(uploaded);
        }
    }

    /// <summary>
    /// Returns null when the input is acceptable; otherwise Export returns this error result
    /// unchanged. A whitespace-only group name is rejected, but the Guid is not checked here.
    /// </summary>
    private static PluginWeb_PointCloudExportResult ValidateInput(List<PluginWeb_PointCloudFile> files, PluginWeb_PointCloudCaptureGroup captureGroup)
    {
        if (files == null || files.Count == 0)
        {
            Logger.LogDebug(StringResolver.ResolveString(194140816), null);
            return PluginWeb_PointCloudExportResult.Error(Messages.Message194142868.Localize());
        }
        if (captureGroup == null || string.IsNullOrWhiteSpace(captureGroup.Name))
        {
            Logger.LogDebug(StringResolver.ResolveString(194140843), null);
            return PluginWeb_PointCloudExportResult.Error(Messages.Message194142883.Localize());
        }
        return null;
    }
}
