/*
 * Base for camera projections: it fixes the up vector, view point and direction at construction,
 * keeps an optional aspect ratio, and makes each subclass state its type and name.
 */
namespace PluginCore.RPC.Models
{
	public abstract class BaseProjection
	{
		public enum ProjectionType
		{
			None,
			Perspective,
			Orthogonal
		}

		private readonly fu cameraViewPoint;

		private readonly fu cameraDirection;

		private readonly fu cameraUpVector;

		/// <summary>
		/// The constructor does not set this, so it stays null until a caller assigns it.
		/// </summary>
		public double? AspectRatio;

		public fu CameraViewPoint => cameraViewPoint;

		public fu CameraDirection => cameraDirection;

		public fu CameraUpVector => cameraUpVector;

		protected abstract ProjectionType Type
		{
			get;
		}

		protected abstract string Name
		{
			get;
		}

		/// <summary>
		/// The parameters run up vector, view point, direction, which is not the field order, so
		/// callers must pass them in this order.
		/// </summary>
		protected BaseProjection(fu cameraUpVector, fu cameraViewPoint, fu cameraDirection)
		{
			this.cameraUpVector = cameraUpVector;
			this.cameraViewPoint = cameraViewPoint;
			this.cameraDirection = cameraDirection;
		}
	}
}
