/*
 * Exposes point cloud commands under their own resolved namespace and forwards each call to the
 * owning plugin host. The host supplies the file list, the capture groups and the export. Every
 * command first writes a debug line made of a resolved prefix plus the method name, then returns
 * the host's result unchanged.
 */
using System.Collections.Generic;
using System.Reflection;
using Calbedex.Plugins.Core.PointClouds.Frontend.Models;
using Calbedex.Plugins.Core.Shared.Services;

namespace Calbedex.Plugins.Core.PointClouds.Frontend
{
    [CommandAttribute2]
    internal class PointCloudServiceCommands : AbstractServiceCommand
    {
        private readonly PointCloudPluginBase _host;

        /// <summary>
        /// The same host also goes to the base class as its IServiceHost, so CloseWindow and these
        /// commands act on one object.
        /// </summary>
        internal PointCloudServiceCommands(PointCloudPluginBase host) : base(host) => _host = host;

        public override string CommandsNamespace => StringResolver.ResolveString(194141126);

        public List<PluginWeb_PointCloudFile> GetPointClouds()
        {
            Logger.LogDebug(StringResolver.ResolveString(194141155) + MethodBase.GetCurrentMethod()?.Name, null);
            return _host.Files();
        }

        public List<PluginWeb_PointCloudCaptureGroup> GetPointCloudCaptureGroups()
        {
            Logger.LogDebug(StringResolver.ResolveString(194141155) + MethodBase.GetCurrentMethod()?.Name, null);
            return _host.CaptureGroups();
        }

        public PluginWeb_PointCloudExportResult ExportPointClouds(List<string> fileGuids, PluginWeb_PointCloudCaptureGroup captureGroup)
        {
            Logger.LogDebug(StringResolver.ResolveString(194141155) + MethodBase.GetCurrentMethod()?.Name, null);
            return _host.ExportSelectedFiles(fileGuids, captureGroup);
        }
    }
}
