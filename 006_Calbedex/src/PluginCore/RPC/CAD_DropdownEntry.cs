/*
 * One dropdown entry: a nullable integer key plus display value, details and string id, all plain
 * fields that start null.
 */
namespace PluginCore.RPC
{
    public class CAD_DropdownEntry
    {
        private int? _key;
        public int? Key { get { return _key; } set { _key = value; } }

        private string _displayValue;
        public string DisplayValue { get { return _displayValue; } set { _displayValue = value; } }

        private string _details;
        public string Details { get { return _details; } set { _details = value; } }

        private string _id;
        public string Id { get { return _id; } set { _id = value; } }
    }
}
