/*
 * Pushes point-cloud updates to the client side. Each method hands its own MethodBase, found by
 * reflection, plus its arguments in declared order to CallClientService. Renaming a method or
 * reordering its parameters therefore changes what is passed, and page calls such as ReloadPage
 * come from BaseClientService.
 */
using System.Reflection;
using Calbedex.Plugins.Core.PointClouds.Frontend.Models;
using Calbedex.Plugins.Core.Shared.Services;

namespace Calbedex.Plugins.Core.PointClouds.Frontend
{
    internal class PointCloudClientService : BaseClientService
    {
        public override string ClientServiceNamespace => "PointCloudClientService";

        public void UpdatePointCloudFileStatus(string fileGuid, PluginWeb_PointCloudFileStatus status, string message)
        {
            CallClientService(MethodBase.GetCurrentMethod(), fileGuid, status, message);
        }

        public void UpdateSelectedCaptureGroupId(string captureGroupGuid)
        {
            CallClientService(MethodBase.GetCurrentMethod(), captureGroupGuid);
        }

        public void UpdatePointCloudProcessingProgress(PluginWeb_PointCloudProcessingProgressInfo processingProgressInfo)
        {
            CallClientService(MethodBase.GetCurrentMethod(), processingProgressInfo);
        }
    }
}
