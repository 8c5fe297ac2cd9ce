/*
 * Base for camera projections: holds an up vector, view point and direction fixed at construction,
 * plus an optional aspect ratio, and lets each subclass supply its projection type and name.
 */
using System;
using RPCServices;

namespace PluginCore.RPC.Models
{
	public abstract class  BaseProjection
	{
		public enum ProjectionType { None, Perspective, Orthogonal };

		private readonly tg cameraViewPoint;
		private readonly tg cameraDirection;
		private readonly tg cameraUpVector;
		/// <summary>
		/// Public and mutable; stays null unless a caller sets it.
		/// </summary>
		public double? AspectRatio;

		protected BaseProjection(tg cameraUpVector, tg cameraViewPoint, tg cameraDirection)
		{
			this.cameraUpVector = cameraUpVector;
			this.cameraViewPoint = cameraViewPoint;
			this.cameraDirection = cameraDirection;
		}

		protected abstract ProjectionType Type { get; }
		protected abstract string Name { get; }

		public tg CameraViewPoint { get { return cameraViewPoint; } }
		public tg CameraDirection { get { return cameraDirection; } }
		public tg CameraUpVector { get { return cameraUpVector; } }
	}
}
