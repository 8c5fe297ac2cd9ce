/*
 * Carries one property of a box item as plain settable data: its name and ID, editability flags,
 * type, a display string, separate text, date and dropdown value slots, and the asset types that
 * require it. No member checks or updates another, so callers must keep them consistent.
 */
using System;
using System.Collections.Generic;

namespace PluginCore.RPC
{
    public class CAD_BoxProperty
    {
        DateTime? dummyDateTime;
        public DateTime? DummyDateTime
        {
            get { return dummyDateTime; }
            set { dummyDateTime = value; }
        }

        public List<string> DropdownValues { get; set; }

        public string PropertyName { get; set; }
        public bool IsEditable { get; set; }
        public bool IsEdited { get; set; }
        
        public string Name { get; set; }
        public int PropertyDefinitionMasterID { get; set; }
        
        public PropertyTypeEnum PropertyType { get; set; }

        public string DisplayValue
        {
            get;
            set;
        }

        public string TextValue { get; set; }
        public DateTime? DateTimeValue { get; set; }
        public CAD_Dropdown DropdownValue { get; set; }
        public bool Hidden { get; set; }
        public List<AssetTypeEnum> RequiredForAssetTypes { get; set; }

        
    }
}
