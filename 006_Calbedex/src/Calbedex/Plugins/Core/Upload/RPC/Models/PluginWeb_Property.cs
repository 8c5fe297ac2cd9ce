/*
 * Carries one property for the upload UI and converts it in both directions. From builds an item
 * from a property definition and a value, either of which may be null, and fills in defaults when
 * the definition is missing. CreateBoxPropertyDropdown turns the definition's allowed values into
 * dropdown entries and selects the one matching the value's key. ToBoxCADProperty copies the
 * fields onto a BoxCadProperty. CopySharedValues moves the definition-derived settings from one
 * item to another and leaves the value fields alone.
 */
using Calbedex.Plugins.Core.Client.Build.Models.BoxCad;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    public class PluginWeb_Property
    {
        private string propertyName;
        private bool isRequired;
        private bool isEditable;
        private bool doubleClickToEdit;
        private BuildingBaseId propertyDefinitionMasterID;
        private PropertyValueType propertyType;
        private string textValue;
        public bool IsFontSubtle;
        private DateTime? dateTimeValue;
        private BoxPropertyDropdown dropdownValue;
        private List<ViewKind> requiredForAssetTypes;
        private string editableReason;
        private string additionalText;

        /// <summary>
        /// With a null definition the item is editable, typed Text, has a default ID, and has a
        /// null name and RequiredForAssetTypes. With a null value, TextValue and DateTimeValue stay
        /// null. IsRequired is always false and EditableReason is empty here. DoubleClickToEdit and
        /// AdditionalText are left at false and null.
        /// </summary>
        public static PluginWeb_Property From(IPluginProjectInfo propertyDefinition, IModelFileInfo propertyValue)
        {
            PluginWeb_Property item = new PluginWeb_Property
            {
                PropertyName = propertyDefinition?.PropertyName(),
                IsEditable = propertyDefinition == null ? true : propertyDefinition.IsEditable(),
                PropertyDefinitionMasterID = propertyDefinition?.ID() ?? default,
                PropertyType = propertyDefinition != null ? (PropertyValueType)propertyDefinition.PropertyType() : PropertyValueType.Text,
                TextValue = propertyValue?.GetTitle(),
                DateTimeValue = propertyValue?.GetUpdatedDate(),
                DropdownValue = CreateBoxPropertyDropdown(propertyDefinition, propertyValue),
                RequiredForAssetTypes = propertyDefinition?.RequiredForAssetTypes(),
                EditableReason = string.Empty,
                IsRequired = false
            };
            return item;
        }
        /// <summary>
        /// Entries is null when the definition or its allowed values are null. Each allowed key
        /// becomes both Key and Id, and its value becomes the display text. For example, allowed
        /// {A:"Steel", B:"Wood"} with a value key of B selects the Wood entry and sets SelectedKey
        /// to B. A null value or no matching key leaves SelectedEntry and SelectedKey null.
        /// </summary>
        static BoxPropertyDropdown CreateBoxPropertyDropdown(IPluginProjectInfo propertyDefinition, IModelFileInfo propertyValue)
        {
            BoxPropertyDropdown dropdown = new BoxPropertyDropdown
            {
                Entries = propertyDefinition?.AllowedValue_Collection()?.Select(p => new BoxPropertyDropdownEntry { Key = p.Key, DisplayValue = p.Value, Id = p.Key })?.ToList(),
            };
            dropdown.SelectedEntry = propertyValue == null ? null : dropdown.Entries?.FirstOrDefault(p => p?.Key == propertyValue.GetProperty()?.Key);
            dropdown.SelectedKey = dropdown.SelectedEntry?.Key;
            return dropdown;
        }
        /// <summary>
        /// pluginProperty must be non-null because it is dereferenced directly. The allowed-values
        /// list falls back to an empty list when there is no dropdown or no entries, so it is never
        /// passed as null. The date, dropdown and text values are passed on as they are, nulls
        /// included.
        /// </summary>
        public static BoxCadProperty ToBoxCADProperty(PluginWeb_Property pluginProperty)
        {
            BoxCadProperty property = new BoxCadProperty();
            property.PropertyDefinitionId(pluginProperty.PropertyDefinitionMasterID);
            property.PropertyName(pluginProperty.PropertyName);
            property.PropertyType(pluginProperty.PropertyType);
            property.PropertyValue_AllowedValue(pluginProperty.DropdownValue?.Entries?.Select(p => p.DisplayValue).ToList() ?? new List<string>());
            property.PropertyValue_DateTimeValueOrValue_TextValue_PropertyValuePropertyValue(pluginProperty.DateTimeValue);
            property.PropertyValue_DropdownValueOrValue_TextValue_PropertyValuePropertyValue(pluginProperty.DropdownValue);
            property.PropertyValue_TextValueOrValue_DateTimeValue_PropertyValuePropertyValue(pluginProperty.TextValue);
            return property;
        }
        /// <summary>
        /// Both arguments must be non-null. PropertyName, TextValue, DateTimeValue, DropdownValue
        /// and AdditionalText are not copied, so the target keeps its own values.
        /// RequiredForAssetTypes is assigned by reference, so afterwards both items share one list
        /// and a change through either is seen by both.
        /// </summary>
        public static void CopySharedValues(PluginWeb_Property from, PluginWeb_Property to)
        {
            to.EditableReason = from.EditableReason;
            to.IsEditable = from.IsEditable;
            to.DoubleClickToEdit = from.DoubleClickToEdit;
            to.PropertyDefinitionMasterID = from.PropertyDefinitionMasterID;
            to.PropertyType = from.PropertyType;
            to.RequiredForAssetTypes = from.RequiredForAssetTypes;
            to.IsRequired = from.IsRequired;
        }
        public string PropertyName { get => propertyName; set => propertyName = value; }
        public bool IsRequired { get => isRequired; set => isRequired = value; }
        public bool IsEditable { get => isEditable; set => isEditable = value; }
        public bool DoubleClickToEdit { get => doubleClickToEdit; set => doubleClickToEdit = value; }
        public BuildingBaseId PropertyDefinitionMasterID { get => propertyDefinitionMasterID; set => propertyDefinitionMasterID = value; }
        public PropertyValueType PropertyType { get => propertyType; set => propertyType = value; }
        public string TextValue { get => textValue; set => textValue = value; }
        public DateTime? DateTimeValue { get => dateTimeValue; set => dateTimeValue = value; }
        public BoxPropertyDropdown DropdownValue { get => dropdownValue; set => dropdownValue = value; }
        public List<ViewKind> RequiredForAssetTypes { get => requiredForAssetTypes; set => requiredForAssetTypes = value; }
        public string EditableReason { get => editableReason; set => editableReason = value; }
        public string AdditionalText { get => additionalText; set => additionalText = value; }

        /// <summary>
        /// Returns the same ID as PropertyDefinitionMasterID.
        /// </summary>
        public BuildingBaseId GetProperty()
        {
            return PropertyDefinitionMasterID;
        }
    }
}
