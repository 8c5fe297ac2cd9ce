/*
 * Returns the IDs from an upload, a base model ID and a model ID, plus a list of
 * UploadResultDrawingInfo entries that each map a drawing's external ID to an int ID.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.RPC
{
    public class UploadResult
    {
        private int _buildingModelBaseID;
        private int _buildingModelID;
        /// <summary>
        /// Null until set; the setter stores the given list reference, not a copy.
        /// </summary>
        private System.Collections.Generic.List<UploadResultDrawingInfo> _drawings;
        public int BuildingModelBaseID { get { return _buildingModelBaseID; } set { _buildingModelBaseID = value; } }
        public int BuildingModelID { get { return _buildingModelID; } set { _buildingModelID = value; } }
        public System.Collections.Generic.List<UploadResultDrawingInfo> Drawings { get { return _drawings; } set { _drawings = value; } }
    }
}
