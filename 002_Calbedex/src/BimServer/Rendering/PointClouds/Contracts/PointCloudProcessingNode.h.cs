/*
 * Holds one node of a tree: a key, a children URL string, a layer number and an array of child
 * nodes of the same type, so nodes nest recursively; all four stay null or zero until set.
 */
namespace BimServer.Rendering.PointClouds.Contracts
{
	internal class PointCloudProcessingNode
	{
		private string key;

		private string childrenUrl;

		private int layer;

		/// <summary>
		/// Returned and stored by reference, so changes to the array show up in this node.
		/// </summary>
		private PointCloudProcessingNode[] children;

		public string Key
		{
			get
			{
				return this.key;
			}
			set
			{
				this.key = value;
			}
		}

		public string ChildrenURL
		{
			get
			{
				return this.childrenUrl;
			}
			set
			{
				this.childrenUrl = value;
			}
		}

		public int Layer
		{
			get
			{
				return this.layer;
			}
			set
			{
				this.layer = value;
			}
		}

		public PointCloudProcessingNode[] Children
		{
			get
			{
				return this.children;
			}
			set
			{
				this.children = value;
			}
		}
	}
}
