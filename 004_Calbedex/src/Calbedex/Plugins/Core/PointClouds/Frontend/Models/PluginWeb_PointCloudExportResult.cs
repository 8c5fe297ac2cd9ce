/*
 * Holds a point cloud export outcome as a success flag plus a message, created through the two
 * factory methods.
 */
namespace Calbedex.Plugins.Core.PointClouds.Frontend.Models
{
    public class PluginWeb_PointCloudExportResult
    {
        public bool IsSuccess { get; set; }

        public string Message { get; set; }
        
        public static PluginWeb_PointCloudExportResult Success(string message) => new PluginWeb_PointCloudExportResult{ IsSuccess = true, Message = message };
        
        /// <summary>
        /// Error and Success differ only in IsSuccess, and both store the message unchanged,
        /// including null.
        /// </summary>
        public static PluginWeb_PointCloudExportResult Error(string message) => new PluginWeb_PointCloudExportResult{ IsSuccess = false, Message = message };
    }
}
