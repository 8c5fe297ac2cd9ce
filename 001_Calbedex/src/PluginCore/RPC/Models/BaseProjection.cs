/*
 * Holds a camera's view point, direction and up value, fixed at construction, for subclasses that
 * each report their own projection type and name.
 */
using PluginCore.RPC.Views;

namespace PluginCore.RPC.Models;

public abstract class BaseProjection{
	public enum ProjectionType{
		None,
		Perspective,
		Orthogonal
	}
	/// <summary>
	/// Null by default; no constructor shown sets it, so callers assign it after construction.
	/// </summary>
	public double? AspectRatio=null;
	private readonly vl _cameraViewPoint;
	private readonly vl _cameraDirection;
	private readonly vl _cameraUpVector;

	protected BaseProjection(vl cameraUpVector, vl cameraViewPoint, vl cameraDirection){
		_cameraUpVector = cameraUpVector;
		_cameraViewPoint = cameraViewPoint;
		_cameraDirection = cameraDirection;
	}

	protected abstract ProjectionType Type { get; }

	protected abstract string Name { get; }

	public vl CameraViewPoint => _cameraViewPoint;
	public vl CameraDirection => _cameraDirection;
	public vl CameraUpVector => _cameraUpVector;
}
