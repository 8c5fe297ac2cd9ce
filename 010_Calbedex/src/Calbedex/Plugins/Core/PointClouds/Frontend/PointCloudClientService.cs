/*
 * Pushes point cloud updates out through the inherited SendNotification: file status changes, the
 * selected capture group and processing progress. Each method hands over its own MethodBase with
 * its arguments in declaration order. Renaming a method or reordering its parameters therefore
 * changes what SendNotification receives.
 */
using System.Reflection;
using Calbedex.Plugins.Core.PointClouds.Frontend.Models;
using Calbedex.Plugins.Core.Shared.Services;

namespace Calbedex.Plugins.Core.PointClouds.Frontend
{
    internal class PointCloudClientService : BaseClientService
    {
        public override string ClientServiceNamespace =>
            StringResolver.ResolveString(194140194);

        public void UpdatePointCloudFileStatus(string fileGuid, PluginWeb_PointCloudFileStatus status, string message)
        {
            SendNotification(MethodBase.GetCurrentMethod(), new object[] { fileGuid, status, message });
        }

        public void UpdateSelectedCaptureGroupId(string captureGroupGuid)
        {
            SendNotification(MethodBase.GetCurrentMethod(), new object[] { captureGroupGuid });
        }

        public void UpdatePointCloudProcessingProgress(PluginWeb_PointCloudProcessingProgressInfo processingProgressInfo)
        {
            SendNotification(MethodBase.GetCurrentMethod(), new object[] { processingProgressInfo });
        }
    }
}
