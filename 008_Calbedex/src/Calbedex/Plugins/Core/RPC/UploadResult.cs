/*
 * Holds the outcome of an upload: a base ID and an ID for the building model, and a list pairing
 * each drawing's external ID with an integer ID.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.RPC{
	public class UploadResult {
		private int buildingModelBaseID;
		private int buildingModelID;
		private List<UploadResultDrawingInfo> drawings;
		public int BuildingModelBaseID {
			get {
				return buildingModelBaseID;
			}
			set {
				buildingModelBaseID = value;
			}
		}
		public int BuildingModelID {
			get {
				return buildingModelID;
			}
			set {
				buildingModelID = value;
			}
		}
		public List<UploadResultDrawingInfo> Drawings {
			get {
				return drawings;
			}
			set {
				drawings = value;
			}
		}
	}
}
