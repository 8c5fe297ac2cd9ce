/*
 * Data holder describing one column: the id of a property definition, a display name, a value
 * type, a width and the asset types it applies to, each exposed as a get/set property over a
 * private field.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.RPC
{
    public class BoxCADColumn
    {
        private EntityId _PropertyDefinitionMasterID;

        private string _Name;

        private PropertyTypeEnum _ValueType;

        private int _ColumnWidth;

        /// <summary>
        /// Stays null until assigned. The class never creates the list itself.
        /// </summary>
        private List<AssetTypeEnum> _Types;

        public EntityId PropertyDefinitionMasterID
        {
            get {return _PropertyDefinitionMasterID;}
            set {_PropertyDefinitionMasterID = value;}
        }

        public string Name
        {
            get {return _Name;}
            set {_Name = value;}
        }

        public PropertyTypeEnum ValueType
        {
            get {return _ValueType;}
            set {_ValueType = value;}
        }

        public int ColumnWidth
        {
            get {return _ColumnWidth;}
            set {_ColumnWidth = value;}
        }

        public List<AssetTypeEnum> Types
        {
            get {return _Types;}
            set {_Types = value;}
        }
    }
}
