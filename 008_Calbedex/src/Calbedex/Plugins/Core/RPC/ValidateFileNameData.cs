/*
 * Carries a file name, a GUID kept as a string and a 64-bit folder ID, each stored unchanged in
 * its field.
 */
namespace Calbedex.Plugins.Core.RPC{
	public class ValidateFileNameData {
		private string fileName;
		private string guid;
		private long folderID;
		public string FileName {
			get {
				return fileName;
			}
			set {
				fileName = value;
			}
		}
		public string GUID {
			get {
				return guid;
			}
			set {
				guid = value;
			}
		}
		public long FolderID {
			get {
				return folderID;
			}
			set {
				folderID = value;
			}
		}
	}
}
