/*
 * Pairs a room's name with a string identifier; both are null until assigned.
 */
namespace PluginCore.RPC
{
    public class ViewRoom
    {
        private string _name;
        public string Name { get { return _name; } set { _name = value; } }
        private string _uniqueID;
        public string UniqueID { get { return _uniqueID; } set { _uniqueID = value; } }
    }
}
