/*
 * Holds a level's name, identifiers, optional elevation and user type as a plain data object whose
 * properties pass straight through to private fields without validation.
 */
namespace Calbedex.Plugins.Core.RPC
{
	public class ViewLevel
	{
		private string _Name;

		private string _ExternalID;

		/// <summary>
		/// Nullable, so a missing elevation reads null rather than 0, and a real elevation of 0
		/// stays distinct from unset.
		/// </summary>
		private double? _Elevation;

		private string _DefaultDrawingName;

		private string _DefaultDrawingExternalID;

		/// <summary>
		/// Starts at LevelUserTypeEnum's zero value until assigned.
		/// </summary>
		private LevelUserTypeEnum _UserType;

		public string Name
		{
			get
			{
				return this._Name;
            }
			set
			{
				this._Name = value;
			}
		}

		public string ExternalID
		{
			get
			{
				return this._ExternalID;
            }
			set
			{
				this._ExternalID = value;
			}
		}

		public double? Elevation
		{
			get
			{
				return this._Elevation;
            }
			set
			{
				this._Elevation = value;
			}
		}

		public string DefaultDrawingName
		{
			get
			{
				return this._DefaultDrawingName;
            }
			set
			{
				this._DefaultDrawingName = value;
			}
		}

		public string DefaultDrawingExternalID
		{
			get
			{
				return this._DefaultDrawingExternalID;
            }
			set
			{
				this._DefaultDrawingExternalID = value;
			}
		}

		public LevelUserTypeEnum UserType
		{
			get
			{
				return this._UserType;
            }
			set
			{
				this._UserType = value;
			}
		}
	}
}
