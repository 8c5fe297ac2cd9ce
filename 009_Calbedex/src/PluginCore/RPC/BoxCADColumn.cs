using System.Collections.Generic;

namespace PluginCore.RPC
{
    /// <summary>
    /// Column definition for the file list; PropertyDefinitionMasterID links it to the matching
    /// BoxCADProperty entries of each file.
    /// </summary>
    public class BoxCADColumn
    {
        /// <summary>
        /// Property master ID. MasterID of the asset type property mapping.
        /// </summary>
        public int PropertyDefinitionMasterID { get; set; }

        /// <summary>
        /// Name of the column in the file list.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Type of the column in the file list.
        /// </summary>
        public PropertyTypeEnum ValueType { get; set; }

        /// <summary>
        /// Width of the column in the file list.
        /// </summary>
        public int ColumnWidth { get; set; }

        /// <summary>
        /// The asset types the files in the list have. We need this because every file can have a unique property list.
        /// </summary>
        public List<AssetTypeEnum> Types { get; set; }
    }
}
