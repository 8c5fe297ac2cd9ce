/*
 * Describes one property slot: its definition ID, type, editable and edited flags, and text, date
 * or dropdown values, plus the asset types that require it.
 */
using System;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.RPC
{
    public class CAD_BoxProperty
    {
        public string PropertyName { get; set; }
        public bool IsEditable { get; set; }
        public bool IsEdited { get; set; }
        public long PropertyDefinitionMasterID { get; set; }
        public PropertyTypeEnum PropertyType { get; set; }
        public string TextValue { get; set; }
        public DateTime? DateTimeValue { get; set; }
        public CAD_Dropdown DropdownValue { get; set; }
        public List<AssetTypeEnum> RequiredForAssetTypes { get; set; }
    }
}
