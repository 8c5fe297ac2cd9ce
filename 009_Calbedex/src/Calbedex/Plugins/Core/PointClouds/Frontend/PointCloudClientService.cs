/*
 * Pushes point cloud updates to the client: file status, the selected capture group and processing
 * progress. Each method passes its own MethodBase and its arguments, in parameter order, to
 * InvokeClientMethod, under the client namespace "PointClouds".
 */
using System.Reflection;
using Calbedex.Plugins.Core.PointClouds.Frontend.Models;
using Calbedex.Plugins.Core.Shared.Services;

namespace Calbedex.Plugins.Core.PointClouds.Frontend
{
	internal class PointCloudClientService : BaseClientService
	{
		public override string ClientServiceNamespace => "PointClouds";

		public void UpdatePointCloudFileStatus(string fileGuid, PluginWeb_PointCloudFileStatus status, string message)
		{
			InvokeClientMethod(MethodBase.GetCurrentMethod(), new object[] { fileGuid, status, message });
		}


		public void UpdateSelectedCaptureGroupId(string captureGroupGuid)
		{
			InvokeClientMethod(MethodBase.GetCurrentMethod(), new object[] { captureGroupGuid });
		}


		public void UpdatePointCloudProcessingProgress(PluginWeb_PointCloudProcessingProgressInfo processingProgressInfo)
		{
			InvokeClientMethod(MethodBase.GetCurrentMethod(), new object[] { processingProgressInfo });
		}
	}
}
