/*
 * Pairs an integer ID with a string Name, both plain settable properties.
 */
namespace PluginCore.RPC
{
    public class ViewCaptureGroup
    {
        private int _ID;
        private string _Name;
        public int ID { get { return _ID; } set { _ID = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
    }
}
