/*
 * Describes a level by name and external ID, with an optional elevation, its default drawing's
 * name and external ID, and a user type; all properties are plain stored values.
 */
using System.Xml.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
	public class ViewLevel
	{
		private string name;

		private string externalId;

		/// <summary>
		/// Nullable, so a missing elevation (null) stays distinct from a level at elevation 0.
		/// </summary>
		private double? elevation;

		private string defaultDrawingName;

		private string defaultDrawingExternalId;

		/// <summary>
		/// If never assigned, this holds the enum's zero value.
		/// </summary>
		private LevelUserTypeEnum userType;

		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				name = value;
			}
		}

		public string ExternalID
		{
			get
			{
				return this.externalId;
			}
			set
			{
				externalId = value;
			}
		}

		public double? Elevation
		{
			get
			{
				return this.elevation;
			}
			set
			{
				elevation = value;
			}
		}

		public string DefaultDrawingName
		{
			get
			{
				return this.defaultDrawingName;
			}
			set
			{
				defaultDrawingName = value;
			}
		}

		public string DefaultDrawingExternalID
		{
			get
			{
				return this.defaultDrawingExternalId;
			}
			set
			{
				defaultDrawingExternalId = value;
			}
		}

		public LevelUserTypeEnum UserType
		{
			get
			{
				return this.userType;
			}
			set
			{
				userType = value;
			}
		}
	}
}
