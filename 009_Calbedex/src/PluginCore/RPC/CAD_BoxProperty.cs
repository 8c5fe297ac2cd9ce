/*
 * Plain data holder for one named property, with a text, a date-time and a dropdown slot for its
 * value beside PropertyType, a display string and flags for editing and hiding.
 */
using System;
using System.Collections.Generic;

namespace PluginCore.RPC
{
    public class CAD_BoxProperty
    {
        #region Get|Set
        public DateTime? DummyDateTime { get; set; }
        public List<string> DropdownValues { get; set; } 
        public string PropertyName { get; set; } 
        public bool IsEditable { get; set; } 
        public bool IsEdited { get; set; } 
        public string Name { get; set; } 
        public int PropertyDefinitionMasterID { get; set; } 
        public PropertyTypeEnum PropertyType { get; set; } 
        public string DisplayValue { get; set; } 
        public string TextValue { get; set; } 
        public DateTime? DateTimeValue { get; set; } 
        public CAD_Dropdown DropdownValue { get; set; } 
        public bool Hidden { get; set; } 
        /// <summary>
        /// Left null until set, since nothing here creates the list, so readers must check before
        /// iterating.
        /// </summary>
        public List<AssetTypeEnum> RequiredForAssetTypes { get; set; }
        #endregion
    }
}
