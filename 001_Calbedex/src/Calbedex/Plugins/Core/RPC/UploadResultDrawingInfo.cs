/*
 * Links a drawing's string external ID to an int ID; the ID is zero until set.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class UploadResultDrawingInfo
    {
        private string _externalID;
        private int _ID;
        public string ExternalID { get { return _externalID; } set { _externalID = value; } }
        public int ID { get { return _ID; } set { _ID = value; } }
    }
}
