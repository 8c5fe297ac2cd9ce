/*
 * An orthogonal projection: it passes the camera vectors to BaseProjection, adds a view-to-world
 * scale, and reports type Orthogonal with the name "orthogonal".
 */
namespace PluginCore.RPC.Models
{
	public class OrthogonalProjection : BaseProjection
	{
		public double ViewToWorldScale;

		protected override BaseProjection.ProjectionType Type => BaseProjection.ProjectionType.Orthogonal;

		protected override string Name => "orthogonal";

		public OrthogonalProjection(fu cameraUpVector, fu cameraViewPoint, fu cameraDirection, double viewToWorldScale)
			: base(cameraUpVector, cameraViewPoint, cameraDirection)
		{
			ViewToWorldScale = viewToWorldScale;
		}
	}
}
