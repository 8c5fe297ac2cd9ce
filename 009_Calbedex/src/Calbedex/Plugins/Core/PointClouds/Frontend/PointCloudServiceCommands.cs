/*
 * Command set under the "PointClouds" namespace that forwards listing and export requests to the
 * PointCloudHost given at construction. Each command first records a diagnostics event named from
 * the namespace and the running method, then returns the host's result unchanged.
 */
using System.Collections.Generic;
using System.Reflection;
using Calbedex.Plugins.Core.PointClouds.Frontend.Models;
using Calbedex.Plugins.Core.Shared.Services;

namespace Calbedex.Plugins.Core.PointClouds.Frontend
{
	[Command]
	internal class PointCloudServiceCommands : AbstractServiceCommand
	{
		private readonly PointCloudHost _host;

		internal PointCloudServiceCommands(PointCloudHost host)
			: base(host)
		{
			_host = host;
		}


		public override string CommandsNamespace => "PointClouds";

		public List<PluginWeb_PointCloudFile> GetPointClouds()
		{
			// The event name becomes, for example, "PointClouds.GetPointClouds"; if no current
			// method is found, the null-conditional leaves just "PointClouds.".
			Diagnostics2.Track("PointClouds." + MethodBase.GetCurrentMethod()?.Name, null);
			return _host.GetPointClouds();
		}

		public List<PluginWeb_PointCloudCaptureGroup> GetPointCloudCaptureGroups()
		{
			Diagnostics2.Track("PointClouds." + MethodBase.GetCurrentMethod()?.Name, null);
			return _host.GetPointCloudCaptureGroups();
		}

		public PluginWeb_PointCloudExportResult ExportPointClouds(List<string> fileGuids, PluginWeb_PointCloudCaptureGroup captureGroup)
		{
			Diagnostics2.Track("PointClouds." + MethodBase.GetCurrentMethod()?.Name, null);
			return _host.ExportPointClouds(fileGuids, captureGroup);
		}
	}
}
