/*
 * Wraps the plugin's point-cloud status calls, marking a file Uploaded with an empty message or
 * Error with a given one. GetExportResult always returns an error result. It uses the no-points
 * text when count is zero or negative and the general export error text otherwise.
 */
using Calbedex.Plugins.Core.PointClouds.Frontend.Models;

internal sealed class PointCloudStatusHandler
{
    private readonly PluginBase plugin;

    public PointCloudStatusHandler(PluginBase plugin)
    {
        this.plugin = plugin;
    }

    public void SetUploadedStatus(string fileId)
    {
        plugin.SetPointCloudFileStatus(fileId, PluginWeb_PointCloudFileStatus.Uploaded, string.Empty);
    }

    public void SetFileStatus(string fileId, string message)
    {
        plugin.SetPointCloudFileStatus(fileId, PluginWeb_PointCloudFileStatus.Error, message);
    }

    public PluginWeb_PointCloudExportResult GetExportResult(int count)
    {
        if (count <= 0)
            return PluginWeb_PointCloudExportResult.Error(ButtonResources.NoPointsError.GetText());

        return PluginWeb_PointCloudExportResult.Error(ButtonResources.ExportError.GetText());
    }
}
