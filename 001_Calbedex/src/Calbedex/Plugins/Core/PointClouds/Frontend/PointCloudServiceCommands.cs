/*
 * Exposes point-cloud listing and export as commands. Each method opens a trace scope named from
 * the method, then delegates to the IPointCloudHost and returns its result unchanged. The same
 * host is also given to the base class, which uses it for CloseWindow.
 */
using System.Collections.Generic;
using System.Reflection;
using Autodesk.Navisworks.Api;
using Calbedex.Plugins.Core.PointClouds.Frontend.Models;
using Calbedex.Plugins.Core.Shared.Services;

namespace Calbedex.Plugins.Core.PointClouds.Frontend
{
    [Commands]
    internal class PointCloudServiceCommands : AbstractServiceCommand
    {
        private const string TracePrefix = "";

        private readonly IPointCloudHost _host;

        /// <summary>
        /// The host is kept here as IPointCloudHost because the base field is private and typed
        /// IServiceHost2.
        /// </summary>
        internal PointCloudServiceCommands(IPointCloudHost host) : base(host)
        {
            _host = host;
        }

        public override string CommandsNamespace => "PointCloudServiceCommands";

        public List<PluginWeb_PointCloudFile> GetPointClouds()
        {
            CallTracer.TraceScope trace = CallTracer.StartTrace(TracePrefix + MethodBase.GetCurrentMethod()?.Name, null);
            return _host.GetPointClouds();
        }

        public List<PluginWeb_PointCloudCaptureGroup> GetPointCloudCaptureGroups()
        {
            CallTracer.TraceScope trace = CallTracer.StartTrace(TracePrefix + MethodBase.GetCurrentMethod()?.Name, null);
            return _host.GetPointCloudCaptureGroups();
        }

        /// <summary>
        /// The export result comes straight from the host, and no check on fileGuids or
        /// captureGroup is made here.
        /// </summary>
        public PluginWeb_PointCloudExportResult ExportPointClouds(List<string> fileGuids, PluginWeb_PointCloudCaptureGroup captureGroup)
        {
            CallTracer.TraceScope trace = CallTracer.StartTrace(TracePrefix + MethodBase.GetCurrentMethod()?.Name, null);
            return _host.ExportPointClouds(fileGuids, captureGroup);
        }
    }
}
