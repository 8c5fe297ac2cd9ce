/*
 * Exposes point cloud operations as commands the web UI can call: listing point cloud files,
 * listing capture groups and exporting selected files to a capture group. Each command first opens
 * a tracing operation named by a resource prefix plus the method name, then hands the work to
 * PointCloudHost and returns its result unchanged.
 */
using System.Collections.Generic;
using System.Reflection;
using Calbedex.Plugins.Core.PointClouds.Frontend.Models;
using Calbedex.Plugins.Core.Shared.Services;

namespace Calbedex.Plugins.Core.PointClouds.Frontend;
[Commands]
internal class PointCloudServiceCommands : AbstractServiceCommand
{
    private readonly PointCloudHost _host;

    /// <summary>
    /// The host goes to the base class as a ServiceHost for CloseWindow, and is also kept here
    /// typed as PointCloudHost for the point cloud calls.
    /// </summary>
    internal PointCloudServiceCommands(PointCloudHost host) : base(host)
    {
        _host = host;
    }

    public override string CommandsNamespace => @"WebUI.CalbedexBIMPointclouds_ServiceCommands_Commands";

    public List<PluginWeb_PointCloudFile> GetPointClouds()
    {
        Tracing.StartOperation(ResourceStringTable.GetString(1402966697) + MethodBase.GetCurrentMethod()?.Name, null);
        return _host.GetPointCloudFiles();
    }

    public List<PluginWeb_PointCloudCaptureGroup> GetPointCloudCaptureGroups()
    {
        Tracing.StartOperation(ResourceStringTable.GetString(1402966697) + MethodBase.GetCurrentMethod()?.Name, null);
        return _host.GetPointCloudCaptureGroups();
    }

    public PluginWeb_PointCloudExportResult ExportPointClouds(List<string> fileGuids,
        PluginWeb_PointCloudCaptureGroup captureGroup)
    {
        Tracing.StartOperation(ResourceStringTable.GetString(1402966697) + MethodBase.GetCurrentMethod()?.Name, null);
        return _host.ExportPointClouds(fileGuids, captureGroup);
    }
}
