/*
 * Holds one node of a tree: a key, a layer number, a children URL and an array of child nodes.
 */
namespace BimServer.Rendering.PointClouds.Contracts
{
    internal class PointCloudProcessingNode
    {
        public string Key { get; set; }

        public string ChildrenURL { get; set; }

        public int Layer { get; set; }

        public PointCloudProcessingNode[] Children { get; set; }
    }
}
