/*
 * One node of a layered tree, with a string key, a children URL and nested child nodes.
 */
namespace BimServer.Rendering.PointClouds.Contracts {

	class PointCloudProcessingNode {
		public string Key { get; set; }
		public string ChildrenURL { get; set; }
		public int Layer { get; set; }
		public PointCloudProcessingNode[] Children { get; set; }
	}
}
