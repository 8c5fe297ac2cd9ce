/*
 * Builds a property model for the upload web view from a field definition and its displayed value,
 * and turns it back into a BoxCadProperty for the client. From reads the label, kind, context id,
 * options and children off the definition, and reads the title, due date and key off the value.
 * Either argument may be null, and every read then falls back to null or a default.
 * CopySharedValues carries only the definition-level flags and ids between two instances and
 * leaves the entered values alone.
 */
using Calbedex.Plugins.Core.Client.Build.Models.BoxCad;
using Calbedex.Plugins.Core.Client.Shared.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    public class PluginWeb_Property
    {
        string _propertyName;
        bool _isRequired;
        bool _isEditable;
        bool _isDoubleClickToEdit;
        EntityId _propertyDefinitionMasterID;
        FieldKind _propertyType;
        string _textValue;
        DateTime? _dateTimeValue;
        BoxPropertyDropdown _dropdownValue;
        List<RepresentationKind> _requiredForAssetTypes;
        string _editableReason;
        string _additionalText;

        /// <summary>
        /// A null definition still yields an instance: PropertyType falls back to Text, the master
        /// id to its default, RequiredForAssetTypes to null, and IsEditable to true. A null value
        /// leaves TextValue and DateTimeValue null. IsRequired is always false and EditableReason
        /// always empty here, so callers must set them afterwards if they matter.
        /// </summary>
        public static PluginWeb_Property From(IFieldDefinition propertyDefinition, IDisplayItem propertyValue)
        {
            var property = new PluginWeb_Property();
            property.PropertyName = propertyDefinition?.GetLabel();
            property.IsEditable = propertyDefinition?.IsRequired() ?? true;
            property.PropertyDefinitionMasterID = propertyDefinition?.GetContext() ?? default;
            property.PropertyType = propertyDefinition?.GetFieldKind() ?? FieldKind.Text;
            property.TextValue = propertyValue?.GetTitle();
            property.DateTimeValue = propertyValue?.GetDueDate();
            property.DropdownValue = CreateBoxPropertyDropdown(propertyDefinition, propertyValue);
            property.RequiredForAssetTypes = propertyDefinition?.GetChildren() ?? default;
            property.EditableReason = string.Empty;
            property.IsRequired = false;
            return property;
        }

        /// <summary>
        /// Each option becomes an entry whose Key and Id are both the option key and whose
        /// DisplayValue is the option value; for example, option ("A", "Alpha") gives Key "A", Id
        /// "A", DisplayValue "Alpha".
        /// </summary>
        private static BoxPropertyDropdown CreateBoxPropertyDropdown(IFieldDefinition propertyDefinition, IDisplayItem propertyValue)
        {
            var propertyDropdown = new BoxPropertyDropdown()
            {
                Entries = propertyDefinition?.GetOptions()?.Select(x => new BoxPropertyDropdownEntry()
                {
                    Key = x.Key,
                    DisplayValue = x.Value,
                    Id = x.Key,
                }).ToList(),
            };

            // The selection is the first entry whose key equals the value's key. It stays null
            // when there is no value, no options or no match, and SelectedKey then follows as
            // null.
            propertyDropdown.SelectedEntry = propertyValue == null ? null : propertyDropdown.Entries?.FirstOrDefault(entry => entry?.Key == propertyValue?.GetKeyValue()?.Key);
            propertyDropdown.SelectedKey = propertyDropdown.SelectedEntry?.Key;

            return propertyDropdown;
        }

        /// <summary>
        /// Assumes a non-null argument. The dropdown is passed twice: its display texts become the
        /// item list, empty when there are no entries, and the whole dropdown, selection included,
        /// becomes the key value.
        /// </summary>
        public static BoxCadProperty ToBoxCADProperty(PluginWeb_Property pluginProperty)
        {
            var boxCadProperty = new BoxCadProperty();
            boxCadProperty.PropertyDefinitionID(pluginProperty.PropertyDefinitionMasterID);
            boxCadProperty.PropertyName(pluginProperty.PropertyName);
            boxCadProperty.PropertyType(pluginProperty.PropertyType);
            boxCadProperty.DropdownItems(pluginProperty.DropdownValue?.Entries?.Select(x => x.DisplayValue).ToList() ?? new List<string>());
            boxCadProperty.DateTimeValue(pluginProperty.DateTimeValue);
            boxCadProperty.KeyValue(pluginProperty.DropdownValue);
            boxCadProperty.StringValue(pluginProperty.TextValue);

            return boxCadProperty;
        }

        /// <summary>
        /// Copies the id, type, requirement and editability settings but not PropertyName,
        /// TextValue, DateTimeValue, DropdownValue, AdditionalText or IsFontSubtle, so the target
        /// keeps its own name and entered values.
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

        public string PropertyName { get => _propertyName; set => _propertyName = value; }
        public bool IsRequired { get => _isRequired; set => _isRequired = value; }
        public bool IsEditable { get => _isEditable; set => _isEditable = value; }
        public bool DoubleClickToEdit { get => _isDoubleClickToEdit; set => _isDoubleClickToEdit = value; }
        public EntityId PropertyDefinitionMasterID { get => _propertyDefinitionMasterID; set => _propertyDefinitionMasterID = value; }
        public FieldKind PropertyType { get => _propertyType; set => _propertyType = value; }
        public string TextValue { get => _textValue; set => _textValue = value; }
        public DateTime? DateTimeValue { get => _dateTimeValue; set => _dateTimeValue = value; }
        public BoxPropertyDropdown DropdownValue { get => _dropdownValue; set => _dropdownValue = value; }
        public List<RepresentationKind> RequiredForAssetTypes { get => _requiredForAssetTypes; set => _requiredForAssetTypes = value; }
        public string EditableReason { get => _editableReason; set => _editableReason = value; }
        public string AdditionalText { get => _additionalText; set => _additionalText = value; }

        /// <summary>
        /// Returns the definition's master id, the same value as PropertyDefinitionMasterID.
        /// </summary>
        public EntityId GetProperty()
        {
            return PropertyDefinitionMasterID;
        }

        /// <summary>
        /// A plain public field that none of the methods here set or copy.
        /// </summary>
        public bool IsFontSubtle;
    }
}
