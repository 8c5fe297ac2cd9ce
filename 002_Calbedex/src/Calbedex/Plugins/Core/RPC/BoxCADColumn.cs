using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;

namespace Calbedex.Plugins.Core.RPC
{
    /// <summary>
    /// Describes one column of file properties exchanged with the document store.
    /// </summary>
    public class BoxCADColumn
    {
        /// <summary>
        /// The ID of the property this column represents
        /// </summary>
        public EntityId PropertyDefinitionMasterID { get; set; }

        /// <summary>
        /// The name of this column
        /// </summary>
        public String Name { get; set; }

        /// <summary>
        /// Determines the value type this column has
        /// </summary>
        public PropertyTypeEnum ValueType { get; set; }

        /// <summary>
        /// The width of this column
        /// </summary>
        public int ColumnWidth { get; set; }

        /// <summary>
        /// Selected types of this column
        /// </summary>
        public List<AssetTypeEnum> Types { get; set; }
    }
}
