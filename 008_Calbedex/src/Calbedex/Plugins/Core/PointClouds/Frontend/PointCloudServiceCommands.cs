/*
 * Exposes point cloud listing, capture group listing and export as commands under its namespace.
 * Each command writes a trace line and then delegates straight to the ExportHost given at
 * construction, returning its result unchanged. The same host object also serves as the
 * IServiceContext for the base class, so window closing and data access go through one object.
 */
using System.Collections.Generic;
using System.Reflection;
using Calbedex.Plugins.Core.PointClouds.Frontend.Models;
using Calbedex.Plugins.Core.Shared.Services;

namespace Calbedex.Plugins.Core.PointClouds.Frontend
{
    [CommandsRegistration]
    class PointCloudServiceCommands : AbstractServiceCommand
    {
        private readonly ExportHost _host;

        internal PointCloudServiceCommands(ExportHost host) : base((IServiceContext)host)
        {
            _host = host;
        }

        public override string CommandsNamespace => "PointCloudServiceCommands";

        public List<PluginWeb_PointCloudFile> GetPointClouds()
        {
            // The trace text is a resource string followed by the calling method's name.
            Logger.Trace(StringResources.Get(-1362697567) + MethodBase.GetCurrentMethod()?.Name, null);
            return _host.GetPointClouds();
        }

        public List<PluginWeb_PointCloudCaptureGroup> GetPointCloudCaptureGroups()
        {
            Logger.Trace(StringResources.Get(-1362697567) + MethodBase.GetCurrentMethod()?.Name, null);
            return _host.GetPointCloudCaptureGroups();
        }

        public PluginWeb_PointCloudExportResult ExportPointClouds(List<string> fileGuids, PluginWeb_PointCloudCaptureGroup captureGroup)
        {
            Logger.Trace(StringResources.Get(-1362697567) + MethodBase.GetCurrentMethod()?.Name, null);
            return _host.ExportPointClouds(fileGuids, captureGroup);
        }
    }
}
