/*
 * Pairs a drawing's external string ID with its numeric ID.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class UploadResultDrawingInfo
    {
        public string ExternalID { get; set; }
        public int ID { get; set; }
    }
}
