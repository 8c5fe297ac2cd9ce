/*
 * Pairs a string ExternalID with an integer ID, as two independent settable values.
 */
namespace PluginCore.RPC
{
    public class UploadResultDrawingInfo
    {
        private string _ExternalID;
        private int _ID;
        public string ExternalID { get { return _ExternalID; } set { _ExternalID = value; } }
        public int ID { get { return _ID; } set { _ID = value; } }
    }
}
