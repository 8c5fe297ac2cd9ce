/*
 * Abstract camera projection that keeps three readonly ya values, an up vector, a view point and a
 * direction. The constructor sets them once, and getters expose them. Subclasses supply their kind
 * through Type and a Name string.
 */
using System;

namespace PluginCore.RPC.Models
{
	public abstract class BaseProjection
	{
		protected abstract BaseProjection.ProjectionType Type { get; }

		protected abstract string Name { get; }

		/// <summary>
		/// Argument order is up vector, view point, direction, and subclasses pass them through in
		/// that order.
		/// </summary>
		protected BaseProjection(ya cameraUpVector, ya cameraViewPoint, ya cameraDirection)
		{
			this.cameraUpVector = cameraUpVector;
			this.cameraViewPoint = cameraViewPoint;
			this.cameraDirection = cameraDirection;
		}

		public ya CameraViewPoint
		{
			get
			{
				return this.cameraViewPoint;
			}
		}

		public ya CameraDirection
		{
			get
			{
				return this.cameraDirection;
			}
		}

		public ya CameraUpVector
		{
			get
			{
				return this.cameraUpVector;
			}
		}

		private readonly ya cameraViewPoint;

		private readonly ya cameraDirection;

		private readonly ya cameraUpVector;

		/// <summary>
		/// A public mutable nullable field, null until a caller sets it.
		/// </summary>
		public double? AspectRatio;

		public enum ProjectionType
		{
			None,
			Perspective,
			Orthogonal
		}
	}
}
