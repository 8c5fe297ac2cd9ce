/*
 * Carries the description of one column as plain get/set properties: a property definition ID, a
 * name, a value type, a width and a list of asset types, with no validation or logic of its own.
 */
using System;
using System.Collections.Generic;

namespace PluginCore.RPC
{
    public class BoxCADColumn
    {
        int propertyDefinitionMasterID;
        string name;
        PropertyTypeEnum valueType;
        /// <summary>
        /// Defaults to 0 and is stored as given; nothing here rejects a zero or negative width.
        /// </summary>
        int columnWidth;
        /// <summary>
        /// Null until assigned; the Types getter hands back this same list, so changes a caller
        /// makes to it show up in the object.
        /// </summary>
        List<AssetTypeEnum> types;
        public int PropertyDefinitionMasterID
        {
            get
            {
                return this.propertyDefinitionMasterID;
            }
            set
            {
                this.propertyDefinitionMasterID = value;
            }
        }
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }
        public PropertyTypeEnum ValueType
        {
            get
            {
                return this.valueType;
            }
            set
            {
                this.valueType = value;
            }
        }
        public int ColumnWidth
        {
            get
            {
                return this.columnWidth;
            }
            set
            {
                this.columnWidth = value;
            }
        }
        public List<AssetTypeEnum> Types
        {
            get
            {
                return this.types;
            }
            set
            {
                this.types = value;
            }
        }
    }
}
