/*
 * Holds the settings of one column as plain get/set properties over private fields, with no checks
 * or logic. Each setter stores the value as given, and each getter returns it unchanged.
 */
using System;
using System.Collections.Generic;

namespace PluginCore.RPC
{
    public class BoxCADColumn
    {
        #region Private Fields

        private int _PropertyDefinitionMasterID;
        private string _Name;
        private PropertyTypeEnum _ValueType;
        private int _ColumnWidth;
        private List<AssetTypeEnum> _Types;

        #endregion

        #region Public Properties

        public int PropertyDefinitionMasterID
        {
            get { return _PropertyDefinitionMasterID; }
            set { _PropertyDefinitionMasterID = value; }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public PropertyTypeEnum ValueType
        {
            get { return _ValueType; }
            set { _ValueType = value; }
        }

        public int ColumnWidth
        {
            get { return _ColumnWidth; }
            set { _ColumnWidth = value; }
        }

        /// <summary>
        /// Types is null until a list is assigned. The getter returns the stored list itself, so
        /// changes made through it change this column.
        /// </summary>
        public List<AssetTypeEnum> Types
        {
            get { return _Types; }
            set { _Types = value; }
        }

        #endregion
    }
}
