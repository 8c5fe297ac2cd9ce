/*
 * Plain holder for one level's data. Each property reads and writes its own backing field with no
 * checks or conversion.
 */
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
	public class LevelInfo
	{
		public string ExternalID
		{
			get
			{
				return this._externalID;
			}
			set
			{
				this._externalID = value;
			}
		}

		public string Name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}

		/// <summary>
		/// Stored exactly as given; the code sets no unit or range.
		/// </summary>
		public double Elevation
		{
			get
			{
				return this._elevation;
			}
			set
			{
				this._elevation = value;
			}
		}

		public bool Has3D
		{
			get
			{
				return this._has3D;
			}
			set
			{
				this._has3D = value;
			}
		}

		/// <summary>
		/// Marked not required; if never set, it stays null.
		/// </summary>
		[DataMember(IsRequired = false)]
		public string DefaultDrawingExternalID
		{
			get
			{
				return this._defaultDrawingExternalID;
			}
			set
			{
				this._defaultDrawingExternalID = value;
			}
		}

		/// <summary>
		/// Also marked not required; if never set, it holds the enum's zero value.
		/// </summary>
		[DataMember(IsRequired = false)]
		public LevelUserTypeEnum UserType
		{
			get
			{
				return this._userType;
			}
			set
			{
				this._userType = value;
			}
		}

		private string _externalID;

		private string _name;

		private double _elevation;

		private bool _has3D;

		private string _defaultDrawingExternalID;

		private LevelUserTypeEnum _userType;
	}
}
