/*
 * Maps a drawing's external string id to its integer ID.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class UploadResultDrawingInfo
    {
        public string ExternalID { get; set; }

        public int ID { get; set; }
    }
}
