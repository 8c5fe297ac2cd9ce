/*
 * Orthographic camera projection that adds a view-to-world scale and reports type Orthogonal with
 * the fixed name ORTHOGRAPHIC_V1.
 */
using System;
using RPCServices;

namespace PluginCore.RPC.Models
{
	public class OrthogonalProjection : BaseProjection
	{
		/// <summary>
		/// Public field, so it can be changed after construction.
		/// </summary>
		public double ViewToWorldScale;

		public OrthogonalProjection(tg cameraUpVector, tg cameraViewPoint, tg cameraDirection, double viewToWorldScale)
			: base(cameraUpVector, cameraViewPoint, cameraDirection)
		{
			ViewToWorldScale = viewToWorldScale;
		}

		protected override ProjectionType Type
		{
			get { return ProjectionType.Orthogonal; }
		}

		protected override string Name
		{
			get { return "ORTHOGRAPHIC_V1"; }
		}
	}
}
