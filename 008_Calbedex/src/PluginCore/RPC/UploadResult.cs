/*
 * Holds two integer IDs and a list of UploadResultDrawingInfo entries. The list is null until
 * Drawings is assigned whole, so readers must check for null before iterating.
 */
using System.Collections.Generic;

namespace PluginCore.RPC
{
    public class UploadResult
    {
        private int _BuildingModelBaseID;
        private int _BuildingModelID;
        private List<UploadResultDrawingInfo> _Drawings;
        public int BuildingModelBaseID { get { return _BuildingModelBaseID; } set { _BuildingModelBaseID = value; } }
        public int BuildingModelID { get { return _BuildingModelID; } set { _BuildingModelID = value; } }
        public List<UploadResultDrawingInfo> Drawings { get { return _Drawings; } set { _Drawings = value; } }
    }
}
