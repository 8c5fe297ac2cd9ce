/*
 * Represents one clipping plane as a location and a direction, both stored as vec values behind
 * plain getters and setters.
 */
namespace Calbedex.Plugins.Core.RPC
{
	public class BoxCommentLocationModelClippingPlane
	{
		private vec location;

		private vec direction;

		public vec Location
		{
			get
			{
				return location;
			}
			set
			{
				location = value;
			}
		}

		public vec Direction
		{
			get
			{
				return direction;
			}
			set
			{
				direction = value;
			}
		}
	}
}
