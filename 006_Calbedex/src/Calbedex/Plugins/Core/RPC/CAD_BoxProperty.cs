using System;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.RPC
{
    /// <summary>
    /// Hold the Key Value pairs of Metadata in a Calbedex Box file.
    /// </summary>
    public class CAD_BoxProperty
    {
        /// <summary>
        /// The name of the property
        /// </summary>
        public string PropertyName { get; set; }

        /// <summary>
        /// Is the property able to be edited by the user.
        /// </summary>
        public bool IsEditable { get; set; }

        /// <summary>
        /// Has the property been updated - true if the property is editable
        /// and the values doesnt match with the new value entered.
        /// </summary>
        public bool IsEdited { get; set; }

        /// <summary>
        /// The Master Id of the property for reference and indentification
        /// </summary>
        public EntityId PropertyDefinitionMasterID { get; set; }

        /// <summary>
        /// the type of property enum list
        /// </summary>
        public PropertyTypeEnum PropertyType { get; set; }

        /// <summary>
        /// The value of the CAD File Property in Calbedex Box (TextProperty)
        /// </summary>
        public string TextValue { get; set; }

        /// <summary>
        /// The value of the CAD File Property in Calbedex Box (DateProperty)
        /// </summary>
        public DateTime? DateTimeValue { get; set; }

        /// <summary>
        /// The value of the CAD File Property in Calbedex Box (DropdownProperty)
        /// </summary>
        public CAD_Dropdown DropdownValue { get; set; }

        /// <summary>
        /// A list of the required AssetTypes, if empty then required for all.
        /// </summary>
        public List<AssetTypeEnum> RequiredForAssetTypes { get; set; }
    }
}
