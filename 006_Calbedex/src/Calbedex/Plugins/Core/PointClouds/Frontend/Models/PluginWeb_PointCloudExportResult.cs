/*
 * Carries the outcome of a point cloud export back to the caller: a success flag plus a message,
 * built through the Success and Error factories, which set IsSuccess to true and false
 * respectively.
 */
namespace Calbedex.Plugins.Core.PointClouds.Frontend.Models;
public class PluginWeb_PointCloudExportResult
{
    public bool IsSuccess { get; set; }
    public string Message { get; set; }

    public static PluginWeb_PointCloudExportResult Success(string message)
    {
        return new PluginWeb_PointCloudExportResult
        {
            IsSuccess = true,
            Message = message
        };
    }

    public static PluginWeb_PointCloudExportResult Error(string message)
    {
        return new PluginWeb_PointCloudExportResult
        {
            IsSuccess = false,
            Message = message
        };
    }
}
