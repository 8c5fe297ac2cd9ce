using System.Collections.Generic;

namespace Calbedex.Plugins.Core.RPC
{
    /// <summary>
    /// IDs the platform returns for an uploaded model. The ints are 0 when they are not sent.
    /// </summary>
    public class UploadResult
    {
        int buildingModelBaseID;
        int buildingModelID;
        List<UploadResultDrawingInfo> drawings;

        /// <summary>
        /// Building model base ID of created element
        /// </summary>
        public int BuildingModelBaseID
        {
            get
            {
                return buildingModelBaseID;
            }
            set
            {
                buildingModelBaseID = value;
            }
        }

        /// <summary>
        /// Building model ID of created element
        /// </summary>
        public int BuildingModelID
        {
            get
            {
                return buildingModelID;
            }
            set
            {
                buildingModelID = value;
            }
        }

        /// <summary>
        /// Drawings created for the building model in the case of uploading a plan model
        /// </summary>
        public List<UploadResultDrawingInfo> Drawings
        {
            get
            {
                return drawings;
            }
            set
            {
                drawings = value;
            }
        }
    }
}
