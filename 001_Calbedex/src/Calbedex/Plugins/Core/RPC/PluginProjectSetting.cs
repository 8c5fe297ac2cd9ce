/*
 * Holds one project's settings: name, optional project and site IDs, lists of CAD rights and
 * application types, flags for favourite, blocked and MFA, a photo URL, and field and box levels.
 * Each property is a plain wrapper over its field with no validation, so callers decide what
 * combinations are meaningful.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
	public class PluginProjectSetting
	{
		private string                            _projectName;
		/// <summary>
		/// Nullable, so a setting can exist with no project ID; reading Value while it is null
		/// throws, so check HasValue first.
		/// </summary>
		private RPC_ID?                         _projectID;
		/// <summary>
		/// Both site IDs are nullable ints, which keeps "not set" (null) distinct from a real ID of
		/// 0.
		/// </summary>
		private int?                                  _siteRightID;
		private int?                                  _siteID;
		/// <summary>
		/// Both lists start null, and their setters store the caller's list itself, so later
		/// changes to that list show through here.
		/// </summary>
		private System.Collections.Generic.List<CADModulesEnum>  _CADRights;
		private System.Collections.Generic.List<ApplicationTypeEnum>  _applicationType;
		private bool                              _isFavorited;
		private string                            _photoURL;
		private bool                              _isBlocked;
		private bool                              _mFARequired;
		private FieldLevelEnum                   _fieldLevel;
		private BoxLevelEnum                   _boxLevel;

		public string ProjectName { get { return _projectName; } set { _projectName = value; } }
		public RPC_ID? ProjectID { get { return _projectID; } set { _projectID = value; } }
		public int? SiteRightID { get { return _siteRightID; } set { _siteRightID = value; } }
		public int? SiteID { get { return _siteID; } set { _siteID = value; } }
		public System.Collections.Generic.List<CADModulesEnum> CADRights { get { return _CADRights; } set { _CADRights = value; } }
		public System.Collections.Generic.List<ApplicationTypeEnum> ApplicationType { get { return _applicationType; } set { _applicationType = value; } }
		public bool IsFavorited { get { return _isFavorited; } set { _isFavorited = value; } }
		public string PhotoURL { get { return _photoURL; } set { _photoURL = value; } }
		public bool IsBlocked { get { return _isBlocked; } set { _isBlocked = value; } }
		/// <summary>
		/// The last three members are marked IsRequired = false; when a payload omits them they
		/// keep their defaults: false for MFARequired and the zero-valued member of each enum.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
		public bool MFARequired { get { return _mFARequired; } set { _mFARequired = value; } }
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
		public FieldLevelEnum FieldLevel { get { return _fieldLevel; } set { _fieldLevel = value; } }
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
		public BoxLevelEnum BoxLevel { get { return _boxLevel; } set { _boxLevel = value; } }
	}
}
