namespace Calbedex.Plugins.Core.PointClouds.Frontend.Models
{
    /// <summary>
    /// A point-cloud file offered to the page: the model's Guid as text and its file name.
    /// </summary>
    public class PluginWeb_PointCloudFile
    {
        public string Guid;

        public string Name;
    }

    /// <summary>
    /// A capture group chosen on the page; an empty Guid means a new group of that name.
    /// </summary>
    public class PluginWeb_PointCloudCaptureGroup
    {
        public string Guid;

        public string Name;
    }
}
