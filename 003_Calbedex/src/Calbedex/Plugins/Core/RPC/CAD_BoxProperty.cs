/*
 * Data holder for one named property of a file, with no behaviour of its own. It has three
 * separate value slots: text, nullable date and dropdown. Nothing here ties PropertyType to the
 * slot that is filled, so readers must pick the right one themselves.
 */
using System;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.RPC
{
    public class CAD_BoxProperty
    {
        private string _PropertyName;
        public string PropertyName { get { return _PropertyName; } set { _PropertyName = value; } }

        private bool _IsEditable;
        public bool IsEditable { get { return _IsEditable; } set { _IsEditable = value; } }

        /// <summary>
        /// IsEditable and IsEdited are independent flags that both default to false. Nothing stops
        /// IsEdited being true while IsEditable is false.
        /// </summary>
        private bool _IsEdited;
        public bool IsEdited { get { return _IsEdited; } set { _IsEdited = value; } }

        /// <summary>
        /// Non-nullable, so a property that was never assigned reads as 0 rather than null.
        /// </summary>
        private Int64 _PropertyDefinitionMasterID;
        public Int64 PropertyDefinitionMasterID { get { return _PropertyDefinitionMasterID; } set { _PropertyDefinitionMasterID = value; } }

        private PropertyTypeEnum _PropertyType;
        public PropertyTypeEnum PropertyType { get { return _PropertyType; } set { _PropertyType = value; } }

        private string _TextValue;
        public string TextValue { get { return _TextValue; } set { _TextValue = value; } }

        private DateTime? _DateTimeValue;
        public DateTime? DateTimeValue { get { return _DateTimeValue; } set { _DateTimeValue = value; } }

        private CAD_Dropdown _DropdownValue;
        public CAD_Dropdown DropdownValue { get { return _DropdownValue; } set { _DropdownValue = value; } }

        /// <summary>
        /// Null until assigned. An empty list and a null list are different states here.
        /// </summary>
        private List<AssetTypeEnum> _RequiredForAssetTypes;
        public List<AssetTypeEnum> RequiredForAssetTypes { get { return _RequiredForAssetTypes; } set { _RequiredForAssetTypes = value; } }
    }
}
