/*
 * Lets the backend push point cloud updates to the client: each public method passes its own
 * reflection info and its arguments to BaseClientService.InvokeMethod and does nothing else.
 */
using Calbedex.Plugins.Core.PointClouds.Frontend.Models;
using Calbedex.Plugins.Core.Shared.Services;
using System.Reflection;

namespace Calbedex.Plugins.Core.PointClouds.Frontend
{
    class PointCloudClientService : BaseClientService
    {
        /// <summary>
        /// Name of the JavaScript object that exposes this services methods to the client
        /// </summary>
        public override string ClientServiceNamespace => ResourceStrings.GetString(-1626782158);

        /// <summary>
        /// GetCurrentMethod runs inside this method, so the metadata passed is this method's own.
        /// Renaming the method or moving the call elsewhere changes what the base receives, and the
        /// argument order follows the parameter list.
        /// </summary>
        public void UpdatePointCloudFileStatus(string fileGuid, PluginWeb_PointCloudFileStatus status, string message) => InvokeMethod(MethodBase.GetCurrentMethod(), fileGuid, status, message);

        public void UpdateSelectedCaptureGroupId(string captureGroupGuid) => InvokeMethod(MethodBase.GetCurrentMethod(), captureGroupGuid);

        public void UpdatePointCloudProcessingProgress(PluginWeb_PointCloudProcessingProgressInfo processingProgressInfo) => InvokeMethod(MethodBase.GetCurrentMethod(), processingProgressInfo);
    }
}
