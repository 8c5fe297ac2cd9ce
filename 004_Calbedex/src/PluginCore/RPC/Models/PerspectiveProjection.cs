/*
 * Perspective camera projection that adds a field of view and reports type Perspective with the
 * fixed name PERSPECTIVE_V1.
 */
using System;
using RPCServices;

namespace PluginCore.RPC.Models
{
	public class PerspectiveProjection : BaseProjection
	{
		/// <summary>
		/// Set by the constructor but writable afterwards.
		/// </summary>
		public double FieldOfView;

		public PerspectiveProjection(tg cameraUpVector, tg cameraViewPoint, tg cameraDirection, double fieldOfView)
			: base(cameraUpVector, cameraViewPoint, cameraDirection)
		{
			FieldOfView = fieldOfView;
		}

		protected override ProjectionType Type
		{
			get { return ProjectionType.Perspective; }
		}

		protected override string Name
		{
			get { return "PERSPECTIVE_V1"; }
		}
	}
}
