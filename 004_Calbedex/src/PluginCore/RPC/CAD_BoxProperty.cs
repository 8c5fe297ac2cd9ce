/*
 * Describes one editable or read-only property of a file: its definition, its type, its display
 * text and its typed value. The class holds plain settable members only.
 */
using Autodesk.Navisworks.Api;
using System;
using System.Collections.Generic;

namespace PluginCore.RPC
{
    public class CAD_BoxProperty
    {
        public DateTime? DummyDateTime { get; set; }

        public List<string> DropdownValues { get; set; }
        public string PropertyName { get; set; }
        public bool IsEditable
        {
            get;
            set;
        }
        /// <summary>
        /// IsEdited and IsEditable are independent flags, and nothing stops IsEdited being true on
        /// a property that is not editable.
        /// </summary>
        public bool IsEdited
        {
            get;
            set;
        }
        public string Name
        {
            get;
            set;
        }
        public int PropertyDefinitionMasterID
        {
            get;
            set;
        }
        public PropertyTypeEnum PropertyType
        {
            get;
            set;
        }
        public string DisplayValue
        {
            get;
            set;
        }

        #region Values
        /// <summary>
        /// The value can sit in any of three typed slots. Nothing ties PropertyType to which slot
        /// is filled, so callers must pick the matching one.
        /// </summary>
        public string TextValue
        {
            get;
            set;
        }
        public DateTime? DateTimeValue
        {
            get;
            set;
        }
        public CAD_Dropdown DropdownValue
        {
            get;
            set;
        }

        #endregion
        public bool Hidden { get; set; }
        public List<AssetTypeEnum> RequiredForAssetTypes { get; set; }
    }
}
