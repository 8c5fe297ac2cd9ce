/*
 * Converts between a property definition/value pair, this plugin web property shape and
 * BoxCadProperty. From builds an instance from an IProjectTree definition and an IProjectItem
 * value, accepting null for either and falling back to defaults. CreateBoxPropertyDropdown builds
 * the dropdown entries from the definition and selects the entry whose key matches the value's.
 * ToBoxCADProperty flattens an instance into a BoxCadProperty. CopySharedValues moves
 * definition-level settings between two instances and leaves name, values, AdditionalText and
 * IsFontSubtle untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calbedex.Plugins.Core.Client.Build.Models.BoxCad;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    public class PluginWeb_Property
    {
        public string PropertyName { get; set; }
        public bool IsRequired { get; set; }
        public bool IsEditable { get; set; }
        public bool DoubleClickToEdit { get; set; }
        public EntityId PropertyDefinitionMasterID { get; set; }
        public FieldType PropertyType { get; set; }
        public string TextValue { get; set; }
        public DateTime? DateTimeValue { get; set; }
        public BoxPropertyDropdown DropdownValue { get; set; }
        public List<ViewType> RequiredForAssetTypes { get; set; }
        public string EditableReason { get; set; }
        public string AdditionalText { get; set; }
        public bool IsFontSubtle;

        public static PluginWeb_Property From(IProjectTree propertyDefinition, IProjectItem propertyValue)
        {
            var result = new PluginWeb_Property
            {
                PropertyName = propertyDefinition?.GetName(),
                IsEditable = propertyDefinition?.IsExpanded() ?? true,
                PropertyDefinitionMasterID = propertyDefinition?.GetId() ?? default(EntityId),
                PropertyType = propertyDefinition?.GetSettings() ?? FieldType.String,
                TextValue = propertyValue?.GetTitle(),
                DateTimeValue = propertyValue?.GetDate(),
                DropdownValue = CreateBoxPropertyDropdown(propertyDefinition, propertyValue),
                RequiredForAssetTypes = propertyDefinition?.GetDocuments(),
                EditableReason = string.Empty,
                IsRequired = false
            };

            return result;
        }

        private static BoxPropertyDropdown CreateBoxPropertyDropdown(IProjectTree propertyDefinition,
            IProjectItem propertyValue)
        {
            var dropdownProperty = new BoxPropertyDropdown
            {
                Entries = propertyDefinition?.GetProperties()?.Select(d => new BoxPropertyDropdownEntry
                {
                    Key = d.Key,
                    DisplayValue = d.Value,
                    Id = d.Key
                }).ToList()
            };

            // The selection is null when there is no value, no entries or no key match; if keys
            // repeat, the first match wins.
            dropdownProperty.SelectedEntry = propertyValue != null
                ? dropdownProperty.Entries?
                    .FirstOrDefault(e => e?.Key == propertyValue?.GetProperty()?.Key)
                : null;

            // SelectedKey mirrors the selected entry's key, so it is null whenever nothing is
            // selected.
            dropdownProperty.SelectedKey = dropdownProperty.SelectedEntry?.Key;

            return dropdownProperty;
        }

        /// <summary>
        /// pluginProperty is dereferenced directly, so it must not be null.
        /// </summary>
        public static BoxCadProperty ToBoxCADProperty(PluginWeb_Property pluginProperty)
        {
            var boxCadProperty = new BoxCadProperty();
            boxCadProperty.SetId(pluginProperty.PropertyDefinitionMasterID);
            boxCadProperty.SetName(pluginProperty.PropertyName);
            boxCadProperty.SetPropertyType(pluginProperty.PropertyType);
            // Options are the display values in entry order. An empty list replaces null when the
            // dropdown or its entries are missing.
            boxCadProperty.SetPropertyValuesOptions(pluginProperty.DropdownValue?.Entries?.Select(entry => entry.DisplayValue)
                .ToList() ?? new List<string>());
            boxCadProperty.SetDateTimeValue(pluginProperty.DateTimeValue);
            boxCadProperty.SetDropdownValue(pluginProperty.DropdownValue);
            boxCadProperty.SetTextValue(pluginProperty.TextValue);

            return boxCadProperty;
        }

        /// <summary>
        /// Neither argument may be null. The RequiredForAssetTypes list is assigned by reference,
        /// so both instances then share one list.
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

        /// <summary>
        /// Returns the definition's master ID, not the property's value.
        /// </summary>
        public EntityId GetProperty()
        {
            return PropertyDefinitionMasterID;
        }
    }
}
