/*
 * An orthogonal camera projection: it adds a view-to-world scale to the base camera values and
 * reports the Orthogonal type with a fixed name.
 */
using PluginCore.RPC.Views;

namespace PluginCore.RPC.Models;

public class OrthogonalProjection : BaseProjection{
	public double ViewToWorldScale;

	public OrthogonalProjection(vl cameraUpVector, vl cameraViewPoint, vl cameraDirection,
		double viewToWorldScale) : base(cameraUpVector, cameraViewPoint, cameraDirection){
		ViewToWorldScale = viewToWorldScale;
	}


	protected override ProjectionType Type => ProjectionType.Orthogonal;
	protected override string Name => "IXOrthographicCameraClass";
}
