/*
 * Tree node for point cloud processing: a key, a children URL, a layer number and an array of
 * child nodes of the same type, so nodes nest recursively; Children stays null until set.
 */
namespace BimServer.Rendering.PointClouds.Contracts
{
    internal class PointCloudProcessingNode
    {
        private string key;
        private string childrenURL;
        private int layer;
        private PointCloudProcessingNode[] children;

        public string Key { get => this.key; set => this.key = value; }

        public string ChildrenURL { get => this.childrenURL; set => this.childrenURL = value; }

        public int Layer { get => this.layer; set => this.layer = value; }

        public PointCloudProcessingNode[] Children { get => this.children; set => this.children = value; }
    }
}
