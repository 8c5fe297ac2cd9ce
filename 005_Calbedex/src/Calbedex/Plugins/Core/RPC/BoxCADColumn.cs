/*
 * Describes one column: a property definition ID, a display name, a value type, a width and the
 * asset types it covers, each a field behind a plain getter and setter with no checks.
 */
using System;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.RPC
{
    public class BoxCADColumn
    {
        private RPCLong _propertyDefinitionMasterID;
        private string _name;
        private PropertyTypeEnum _valueType;
        /// <summary>
        /// Any int is accepted, zero or negative included; it is 0 until set.
        /// </summary>
        private int _columnWidth;
        /// <summary>
        /// No initializer, so Types reads null until assigned, not an empty list.
        /// </summary>
        private List<AssetTypeEnum> _types;

        public RPCLong PropertyDefinitionMasterID
        {
            get
            {
                return _propertyDefinitionMasterID;
            }
            set
            {
                this._propertyDefinitionMasterID = value;
            }
        }
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                this._name = value;
            }
        }
        public PropertyTypeEnum ValueType
        {
            get
            {
                return _valueType;
            }
            set
            {
                this._valueType = value;
            }
        }
        public int ColumnWidth
        {
            get
            {
                return _columnWidth;
            }
            set
            {
                this._columnWidth = value;
            }
        }
        public List<AssetTypeEnum> Types
        {
            get
            {
                return _types;
            }
            set
            {
                this._types = value;
            }
        }
    }
}
