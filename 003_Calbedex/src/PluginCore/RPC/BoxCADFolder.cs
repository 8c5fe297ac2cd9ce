/*
 * Holds one folder's ID, name, write-permission flag and a nullable parent ID.
 */
namespace PluginCore.RPC
{
    public class BoxCADFolder
    {
        public int ID { get; set; }

        public string Name { get; set; }

        public int? ParentID { get; set; }

        public bool HasWritePermission { get; set; }
    }
}
