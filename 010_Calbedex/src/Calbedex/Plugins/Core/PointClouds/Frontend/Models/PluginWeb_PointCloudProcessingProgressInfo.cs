namespace Calbedex.Plugins.Core.PointClouds.Frontend.Models
{
    internal class PluginWeb_PointCloudProcessingProgressInfo
    {
        public string Text;

        /// <summary>
        /// Percent may be null while Text still carries the progress message.
        /// </summary>
        public int? Percent;
    }
}
