namespace Calbedex.Plugins.Core.PointClouds.Frontend.Models
{
    internal enum PluginWeb_PointCloudFileStatus
    {
        /// <summary>
        /// NotUploaded is zero, the status of a file never otherwise set.
        /// </summary>
        NotUploaded = 0,
        Uploading = 1,
        Uploaded = 2,
        Error = 3
    }
}
