/*
 * Describes one node in a recursive tree of point-cloud nodes, each with key, layer, children URL
 * and child nodes.
 */
using Autodesk.Navisworks.Api;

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
