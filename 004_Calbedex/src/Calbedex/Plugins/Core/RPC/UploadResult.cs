/*
 * Bundles two building model IDs with a list of per-drawing ID results.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class UploadResult
    {
        public int BuildingModelBaseID { get; set; }
        public int BuildingModelID { get; set; }

        public System.Collections.Generic.List<UploadResultDrawingInfo> Drawings { get; set; }
    }
}
