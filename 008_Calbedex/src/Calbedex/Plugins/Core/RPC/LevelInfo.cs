/*
 * Holds one level's data as plain properties: external ID, name, elevation, a 3D flag and two
 * optional members; each property reads or writes its field with no checks.
 */
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC{
	public class LevelInfo {
		private string externalID;
		private string name;
		private double elevation;
		private bool has3D;
		private string defaultDrawingExternalID;
		private LevelUserTypeEnum userType;
		public string ExternalID {
			get {
				return externalID;
			}
			set {
				externalID = value;
			}
		}
		public string Name {
			get {
				return name;
			}
			set {
				name = value;
			}
		}
		public double Elevation {
			get {
				return elevation;
			}
			set {
				elevation = value;
			}
		}
		public bool Has3D {
			get {
				return has3D;
			}
			set {
				has3D = value;
			}
		}
		/// <summary>
		/// With IsRequired = false a payload may omit this; it then stays null, and UserType
		/// likewise keeps its enum's zero value.
		/// </summary>
		[DataMember(IsRequired = false)]
		public string DefaultDrawingExternalID {
			get {
				return defaultDrawingExternalID;
			}
			set {
				defaultDrawingExternalID = value;
			}
		}
		[DataMember(IsRequired = false)]
		public LevelUserTypeEnum UserType {
			get {
				return userType;
			}
			set {
				userType = value;
			}
		}
	}
}
