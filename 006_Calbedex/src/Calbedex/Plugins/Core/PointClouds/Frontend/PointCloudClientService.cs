/*
 * Pushes point cloud updates from the plugin to the web client: file status changes, the selected
 * capture group and processing progress. Each method passes its own reflected MethodBase and its
 * arguments to InvokeClientMethod, inherited through BaseClientService, which also supplies
 * page-level calls such as ReloadPage.
 */
using System.Reflection;
using Calbedex.Plugins.Core.PointClouds.Frontend.Models;
using Calbedex.Plugins.Core.Shared.Services;

namespace Calbedex.Plugins.Core.PointClouds.Frontend;
internal class PointCloudClientService : BaseClientService
{
    public override string ClientServiceNamespace => @"WebUI.CalbedexBIMPointclouds_ClientServices";

    public void UpdatePointCloudFileStatus(string fileGuid, PluginWeb_PointCloudFileStatus status, string message)
    {
        InvokeClientMethod(MethodBase.GetCurrentMethod(), fileGuid, status, message);
    }

    public void UpdateSelectedCaptureGroupId(string captureGroupGuid)
    {
        InvokeClientMethod(MethodBase.GetCurrentMethod(), captureGroupGuid);
    }

    public void UpdatePointCloudProcessingProgress(PluginWeb_PointCloudProcessingProgressInfo processingProgressInfo)
    {
        InvokeClientMethod(MethodBase.GetCurrentMethod(), processingProgressInfo);
    }
}
