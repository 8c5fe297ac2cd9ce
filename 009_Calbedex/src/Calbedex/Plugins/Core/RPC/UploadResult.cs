/*
 * Upload outcome holding the building model base id, the model id and a list of drawing id
 * entries.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.RPC
{
    public class UploadResult
    {
        public int BuildingModelBaseID { get; set; }

        public int BuildingModelID { get; set; }

        public List<UploadResultDrawingInfo> Drawings { get; set; }
    }
}
