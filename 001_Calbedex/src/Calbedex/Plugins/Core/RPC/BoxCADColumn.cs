/*
 * A column tied to a property definition ID, with a display name, a value type, a width and the
 * asset types it applies to. No width range is enforced.
 */
using System;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.RPC
{
    public class BoxCADColumn
    {
        private STNETGUID _PropertyDefinitionMasterID;
        private string _Name;
        private PropertyTypeEnum _ValueType;
        private int _ColumnWidth;
        /// <summary>
        /// Null until assigned; the class creates no list itself, so callers must assign one before
        /// adding to it.
        /// </summary>
        private List<AssetTypeEnum> _Types;

        public STNETGUID PropertyDefinitionMasterID { get => _PropertyDefinitionMasterID; set => _PropertyDefinitionMasterID = value; }
        public string Name { get => _Name; set => _Name = value; }
        public PropertyTypeEnum ValueType { get => _ValueType; set => _ValueType = value; }
        public int ColumnWidth { get => _ColumnWidth; set => _ColumnWidth = value; }
        public List<AssetTypeEnum> Types { get => _Types; set => _Types = value; }
    }
}
