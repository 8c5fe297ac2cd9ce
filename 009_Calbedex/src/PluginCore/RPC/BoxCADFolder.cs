namespace PluginCore.RPC
{
    /// <summary>
    /// Folder record; the tree is rebuilt from ParentID, with null marking a root.
    /// HasWritePermission decides whether uploads to this folder are allowed.
    /// </summary>
    public class BoxCADFolder
    {
        /// <summary>
        /// Id of the folder.
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Name of the folder.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Id of the parent folder of the folder. Null for root.
        /// </summary>
        public int? ParentID { get; set; }

        /// <summary>
        /// True if the user has permission to upload files to this folder.
        /// </summary>
        public bool HasWritePermission { get; set; }
    }
}
