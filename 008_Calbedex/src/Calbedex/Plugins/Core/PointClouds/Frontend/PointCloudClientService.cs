/*
 * Forwards point cloud updates to the client. Each public method passes its own MethodBase and its
 * arguments unchanged to the inherited Invoke. This adds file status, selected capture group and
 * processing progress calls on top of the base page calls.
 */
using System.Reflection;
using Calbedex.Plugins.Core.PointClouds.Frontend.Models;
using Calbedex.Plugins.Core.Shared.Services;

namespace Calbedex.Plugins.Core.PointClouds.Frontend
{
    class PointCloudClientService: BaseClientService
    {
        #region namespace
        public override string ClientServiceNamespace => "PointCloudClientService";

        public void UpdatePointCloudFileStatus(string fileGuid,
                                               PluginWeb_PointCloudFileStatus status,
                                               string message)
        {
            // GetCurrentMethod resolves to this method, so renaming it changes what Invoke
            // receives.
            Invoke(MethodBase.GetCurrentMethod(), fileGuid, status, message);
        }

        public void UpdateSelectedCaptureGroupId(string captureGroupGuid)
        {
            Invoke(MethodBase.GetCurrentMethod(), captureGroupGuid);
        }

        public void UpdatePointCloudProcessingProgress(PluginWeb_PointCloudProcessingProgressInfo processingProgressInfo)
        {
            Invoke(MethodBase.GetCurrentMethod(), processingProgressInfo);
        }

        #endregion
    }
}
