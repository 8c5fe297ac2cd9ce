/*
 * Exposes point cloud listing, capture group listing and export as client-callable commands. Each
 * method first writes a trace entry, then hands the call to the IPointCloudHost given at
 * construction and returns the host's result unchanged.
 */
using System.Collections.Generic;
using System.Reflection;
using Calbedex.Plugins.Core.PointClouds.Frontend.Models;
using Calbedex.Plugins.Core.Shared.Services;

namespace Calbedex.Plugins.Core.PointClouds.Frontend
{
    [CommandService]
    class PointCloudServiceCommands : AbstractServiceCommand
    {
        private readonly IPointCloudHost _host;

        /// <summary>
        /// The base keeps the same host as IServiceHost for CloseWindow, while this field keeps it
        /// typed with its point cloud members.
        /// </summary>
        internal PointCloudServiceCommands(IPointCloudHost host) : base(host)
        {
            _host = host; 
        }

        /// <summary>
        /// Name of the JavaScript object that exposes this services methods to the client
        /// </summary>
        public override string CommandsNamespace => ResourceStrings.GetString(-1626782250);

        public List<PluginWeb_PointCloudFile> GetPointClouds()
        {
            // The trace label is a resource prefix plus the method name; if GetCurrentMethod
            // returned null, ?. makes the name null and the label is just the prefix.
            Tracing.Start(ResourceStrings.GetString(-1626782221) + MethodBase.GetCurrentMethod()?.Name, null);
            return _host.GetPointClouds();
        }

        public List<PluginWeb_PointCloudCaptureGroup> GetPointCloudCaptureGroups()
        {
            Tracing.Start(ResourceStrings.GetString(-1626782221) + MethodBase.GetCurrentMethod()?.Name, null);
            return _host.GetPointCloudCaptureGroups();
        }

        public PluginWeb_PointCloudExportResult ExportPointClouds(List<string> fileGuids, PluginWeb_PointCloudCaptureGroup captureGroup)
        {
            Tracing.Start(ResourceStrings.GetString(-1626782221) + MethodBase.GetCurrentMethod()?.Name, null);
            // Nothing here checks fileGuids or captureGroup; any success or failure comes back in
            // the host's result.
            return _host.ExportPointClouds(fileGuids, captureGroup);
        }
    }
}
