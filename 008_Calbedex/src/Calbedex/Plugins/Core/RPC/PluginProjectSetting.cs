/*
 * Describes one project for the plugin: a name, nullable IDs, lists of rights and application
 * types, display and status flags, and three optional members. Each property passes values
 * straight to and from its field. The list properties therefore return the stored list itself, and
 * the nullable IDs stay null when never set.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC{
	public class PluginProjectSetting {
		private string projectName;
		/// <summary>
		/// These three IDs are nullable, so null is a separate state from Guid.Empty or 0.
		/// </summary>
		private Guid? projectID;
		private int? siteRightID;
		private int? siteID;
		private List<CADModulesEnum> cadRights;
		private List<ApplicationTypeEnum> applicationType;
		private bool isFavorited;
		private string photoURL;
		private bool isBlocked;
		private bool mfaRequired;
		private FieldLevelEnum fieldLevel;
		private BoxLevelEnum boxLevel;
		public string ProjectName {
			get {
				return projectName;
			}
			set {
				projectName = value;
			}
		}
		public Guid? ProjectID {
			get {
				return projectID;
			}
			set {
				projectID = value;
			}
		}
		public int? SiteRightID {
			get {
				return siteRightID;
			}
			set {
				siteRightID = value;
			}
		}
		public int? SiteID {
			get {
				return siteID;
			}
			set {
				siteID = value;
			}
		}
		public List<CADModulesEnum> CADRights {
			get {
				return cadRights;
			}
			set {
				cadRights = value;
			}
		}
		public List<ApplicationTypeEnum> ApplicationType {
			get {
				return applicationType;
			}
			set {
				applicationType = value;
			}
		}
		public bool IsFavorited {
			get {
				return isFavorited;
			}
			set {
				isFavorited = value;
			}
		}
		public string PhotoURL {
			get {
				return photoURL;
			}
			set {
				photoURL = value;
			}
		}
		public bool IsBlocked {
			get {
				return isBlocked;
			}
			set {
				isBlocked = value;
			}
		}
		/// <summary>
		/// Optional members: when a payload leaves them out, MFARequired stays false and FieldLevel
		/// and BoxLevel keep their enum's zero value.
		/// </summary>
		[DataMember(IsRequired = false)]
		public bool MFARequired {
			get {
				return mfaRequired;
			}
			set {
				mfaRequired = value;
			}
		}
		[DataMember(IsRequired = false)]
		public FieldLevelEnum FieldLevel {
			get {
				return fieldLevel;
			}
			set {
				fieldLevel = value;
			}
		}
		[DataMember(IsRequired = false)]
		public BoxLevelEnum BoxLevel {
			get {
				return boxLevel;
			}
			set {
				boxLevel = value;
			}
		}
	}
}
