/*
 * Reports a version check as two flags and a free-text note; when unset, the flags default to
 * false and the note to null.
 */
namespace Calbedex.Plugins.Core.RPC{
	public class ResponseVersionInfo {
		private bool versionValid;
		private bool newVersionAvailable;
		private string extraInformation;
		public bool VersionValid {
			get {
				return versionValid;
			}
			set {
				versionValid = value;
			}
		}
		public bool NewVersionAvailable {
			get {
				return newVersionAvailable;
			}
			set {
				newVersionAvailable = value;
			}
		}
		public string ExtraInformation {
			get {
				return extraInformation;
			}
			set {
				extraInformation = value;
			}
		}
	}
}
