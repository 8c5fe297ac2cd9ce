/*
 * A clipping plane, given by a point on it and a direction vector.
 */
namespace Calbedex.Plugins.Core.RPC
{
	public class BoxCommentLocationModelClippingPlane
	{
		public PointReal Location { get; set; }

		public VectorReal Direction { get; set; }
	}
}
