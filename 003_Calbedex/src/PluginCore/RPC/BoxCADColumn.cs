/*
 * Describes one column by a property definition ID, name, value type, width and a list of asset
 * types.
 */
using System.Collections.Generic;

namespace PluginCore.RPC
{
    public class BoxCADColumn
    {
        public int PropertyDefinitionMasterID { get; set; }

        public string Name { get; set; }

        public PropertyTypeEnum ValueType { get; set; }

        public int ColumnWidth { get; set; }

        public List<AssetTypeEnum> Types { get; set; }
    }
}
