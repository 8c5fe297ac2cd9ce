/*
 * One entry of UploadResult.Drawings, linking a string external ID to an integer ID.
 */
namespace Calbedex.Plugins.Core.RPC{
	public class UploadResultDrawingInfo {
		private string externalID;
		private int id;
		public string ExternalID {
			get {
				return externalID;
			}
			set {
				externalID = value;
			}
		}
		public int ID {
			get {
				return id;
			}
			set {
				id = value;
			}
		}
	}
}
