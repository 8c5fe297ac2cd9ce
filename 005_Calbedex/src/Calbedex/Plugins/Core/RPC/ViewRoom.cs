/*
 * Identifies a room by display name and unique ID string, with no behavior beyond storage.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class ViewRoom
    {
        private string _name;
        public string Name { get => _name; set => _name = value; }

        private string _uniqueId;
        public string UniqueID { get => _uniqueId; set => _uniqueId = value; }
    }
}
