/*
 * Carries one property's definition metadata and current value between property records and the
 * BoxCad model. From builds an instance from a definition and a value record, either of which may
 * be null, and fills its dropdown through CreateBoxPropertyDropdown. ToBoxCADProperty turns an
 * instance into a BoxCadProperty. CopySharedValues moves definition-level settings between two
 * instances. From fills the value as text, as a date and as a dropdown selection, whatever
 * PropertyType is.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calbedex.Plugins.Core.Client.Build.Models.BoxCad;
using Calbedex.Plugins.Core.Client.Shared.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Models;

public class PluginWeb_Property
{
    private string propertyName;

    private bool isRequired;

    private bool isEditable;

    private bool doubleClickToEdit;

    private EntityId propertyDefinitionMasterID;

    private ContentKind propertyType;

    private string textValue;

    private DateTime? dateTimeValue;

    private BoxPropertyDropdown dropdownValue;

    private List<ViewMode> requiredForAssetTypes;

    private string editableReason;

    private string additionalText;

    public bool IsFontSubtle;

    public string PropertyName
    {
        get
        {
            return propertyName;
        }
        set
        {
            propertyName = value;
        }
    }

    public bool IsRequired
    {
        get
        {
            return isRequired;
        }
        set
        {
            isRequired = value;
        }
    }

    public bool IsEditable
    {
        get
        {
            return isEditable;
        }
        set
        {
            isEditable = value;
        }
    }

    public bool DoubleClickToEdit
    {
        get
        {
            return doubleClickToEdit;
        }
        set
        {
            doubleClickToEdit = value;
        }
    }

    public EntityId PropertyDefinitionMasterID
    {
        get
        {
            return propertyDefinitionMasterID;
        }
        set
        {
            propertyDefinitionMasterID = value;
        }
    }

    public ContentKind PropertyType
    {
        get
        {
            return propertyType;
        }
        set
        {
            propertyType = value;
        }
    }

    public string TextValue
    {
        get
        {
            return textValue;
        }
        set
        {
            textValue = value;
        }
    }

    public DateTime? DateTimeValue
    {
        get
        {
            return dateTimeValue;
        }
        set
        {
            dateTimeValue = value;
        }
    }

    public BoxPropertyDropdown DropdownValue
    {
        get
        {
            return dropdownValue;
        }
        set
        {
            dropdownValue = value;
        }
    }

    public List<ViewMode> RequiredForAssetTypes
    {
        get
        {
            return requiredForAssetTypes;
        }
        set
        {
            requiredForAssetTypes = value;
        }
    }

    public string EditableReason
    {
        get
        {
            return editableReason;
        }
        set
        {
            editableReason = value;
        }
    }

    public string AdditionalText
    {
        get
        {
            return additionalText;
        }
        set
        {
            additionalText = value;
        }
    }

    /// <summary>
    /// With no definition, the name, supported views and dropdown entries stay null, the ID is
    /// default and the type falls back to Text. With no value record, the text, date and selection
    /// stay null. IsRequired and EditableReason always start cleared.
    /// </summary>
    public static PluginWeb_Property From(IModelDescriptor propertyDefinition, IPropertyRecord propertyValue)
    {
        PluginWeb_Property pluginWeb_Property = new PluginWeb_Property();
        pluginWeb_Property.PropertyName = propertyDefinition?.GetDisplayName();
        // Editability comes only from the definition's availability, and a missing definition
        // counts as editable.
        pluginWeb_Property.IsEditable = propertyDefinition == null || propertyDefinition.IsAvailable();
        pluginWeb_Property.PropertyDefinitionMasterID = propertyDefinition == null ? default(EntityId) : propertyDefinition.GetKey();
        pluginWeb_Property.PropertyType = propertyDefinition?.GetContentKind() ?? ContentKind.Text;
        pluginWeb_Property.TextValue = propertyValue?.GetName();
        pluginWeb_Property.DateTimeValue = propertyValue?.GetDate();
        // A new dropdown is built even when both inputs are null, so DropdownValue is never null
        // after From; only its entries and selection may be.
        pluginWeb_Property.DropdownValue = CreateBoxPropertyDropdown(propertyDefinition, propertyValue);
        pluginWeb_Property.RequiredForAssetTypes = propertyDefinition?.GetSupportedViews();
        pluginWeb_Property.EditableReason = string.Empty;
        pluginWeb_Property.IsRequired = false;
        return pluginWeb_Property;
    }

    /// <summary>
    /// Maps each definition key/value pair to an entry whose Key and Id are both the pair's key and
    /// whose DisplayValue is its value, then selects the entry whose key equals the value record's
    /// key. Example: with pairs ("A","Alpha") and ("B","Beta"), a value keyed "B" selects the Beta
    /// entry and SelectedKey becomes "B"; a value keyed "C" matches nothing, so both stay null.
    /// </summary>
    private static BoxPropertyDropdown CreateBoxPropertyDropdown(IModelDescriptor propertyDefinition, IPropertyRecord propertyValue)
    {
        BoxPropertyDropdown boxPropertyDropdown = new BoxPropertyDropdown();
        boxPropertyDropdown.Entries = propertyDefinition?.GetProperties()?.Select((KeyValueStringString kv) => new BoxPropertyDropdownEntry
        {
            Key = kv.Key,
            DisplayValue = kv.Value,
            Id = kv.Key
        }).ToList();
        BoxPropertyDropdownEntry selectedEntry;
        if (propertyValue == null)
        {
            selectedEntry = null;
        }
        else
        {
            // FirstOrDefault yields null when no entry matches, and the ?. on Entries and on e
            // keeps a null list or null entries from throwing.
            selectedEntry = boxPropertyDropdown.Entries?.FirstOrDefault((BoxPropertyDropdownEntry e) => e?.Key == propertyValue.GetValue()?.Key);
        }
        boxPropertyDropdown.SelectedEntry = selectedEntry;
        // SelectedKey mirrors the chosen entry's key, so the two agree when construction finishes.
        boxPropertyDropdown.SelectedKey = boxPropertyDropdown.SelectedEntry?.Key;
        return boxPropertyDropdown;
    }

    /// <summary>
    /// pluginProperty must be non-null. Only the ID, name, type and values are transferred;
    /// editability, the required flag, EditableReason and AdditionalText are not.
    /// </summary>
    public static BoxCadProperty ToBoxCADProperty(PluginWeb_Property pluginProperty)
    {
        BoxCadProperty boxCadProperty = new BoxCadProperty();
        boxCadProperty.SetPropertyDefinitionMasterID(pluginProperty.PropertyDefinitionMasterID);
        boxCadProperty.SetPropertyName(pluginProperty.PropertyName);
        boxCadProperty.SetPropertyType(pluginProperty.PropertyType);
        // Reduces the entries to their display strings in order, and uses an empty list when there
        // is no dropdown or it has no entries.
        boxCadProperty.SetDropdownEntries(pluginProperty.DropdownValue?.Entries?.Select((BoxPropertyDropdownEntry e) => e.DisplayValue).ToList() ?? new List<string>());
        boxCadProperty.SetDateTimeValue(pluginProperty.DateTimeValue);
        boxCadProperty.SetDropdownValue(pluginProperty.DropdownValue);
        boxCadProperty.SetTextValue(pluginProperty.TextValue);
        return boxCadProperty;
    }

    public EntityId GetProperty()
    {
        return PropertyDefinitionMasterID;
    }

    /// <summary>
    /// Copies definition-level settings only, leaving the target's name and its text, date and
    /// dropdown values untouched, so the target keeps its own value while taking the source's
    /// rules. Both arguments must be non-null.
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
}
