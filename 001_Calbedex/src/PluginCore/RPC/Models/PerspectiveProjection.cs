/*
 * A perspective camera projection: it adds a field of view to the base camera values and reports
 * the Perspective type with a fixed name.
 */
using PluginCore.RPC.Views;

namespace PluginCore.RPC.Models;

public class PerspectiveProjection : BaseProjection{
	public double FieldOfView;

	public PerspectiveProjection(vl cameraUpVector, vl cameraViewPoint, vl cameraDirection,
		double fieldOfView) : base(cameraUpVector, cameraViewPoint, cameraDirection){
		FieldOfView = fieldOfView;
	}

	protected override ProjectionType Type => ProjectionType.Perspective;
	protected override string Name => "IXPerspectiveCameraClass";
}
