/*
 * Converts property definitions and their stored values into editable records for the plugin's web
 * view, and turns those records back into BoxCadProperty objects. From reads a definition and a
 * value, either of which may be null, and fills in name, type, scope id, text, timestamp and a
 * dropdown built by CreateBoxPropertyDropdown. ToBoxCADProperty passes the scope id, name, type,
 * dropdown display values and current values through the BoxCadProperty setters. CopySharedValues
 * moves only definition-level flags and metadata between two records and leaves the entered values
 * alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calbedex.Plugins.Core.Client.Build.Models.BoxCad;
using Calbedex.Plugins.Core.Client.Shared.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Models;

public class PluginWeb_Property
{
    private string _propertyName;
    private bool _isRequired;
    private bool _isEditable;
    private bool _doubleClickToEdit;
    private EntityId _propertyDefinitionMasterID;

    private PropertyType _propertyType;

    private string _textValue;
    private DateTime? _dateTimeValue;
    private BoxPropertyDropdown _dropdownValue;
    private List<ModelType> _requiredForAssetTypes;
    private string _editableReason;
    private string additionalText;

    /// <summary>
    /// A public field that From does not set and CopySharedValues does not copy, so it stays false
    /// unless a caller sets it.
    /// </summary>
    public bool IsFontSubtle = false;

    /// <summary>
    /// Each member read from a null propertyDefinition falls back: the name and child types become
    /// null, the scope id becomes default and the type becomes Text. A null propertyValue leaves
    /// the text and timestamp null and the dropdown with no selection.
    /// </summary>
    public static PluginWeb_Property From(IPropertyDefinition propertyDefinition, IEntryBase propertyValue)
    {
        PluginWeb_Property pluginProp = new PluginWeb_Property();

        pluginProp.PropertyName = propertyDefinition?.GetTitle();
        pluginProp.IsEditable = propertyDefinition is null || propertyDefinition.IsRequiredProperty();
        pluginProp.PropertyDefinitionMasterID = propertyDefinition is null ? default : propertyDefinition.GetScope();
        pluginProp.PropertyType = (PropertyType?)propertyDefinition?.GetPropertyType() ?? PropertyType.Text;

        pluginProp.TextValue = propertyValue?.GetTextValue();
        pluginProp.DateTimeValue = propertyValue?.GetTimestamp();

        pluginProp.DropdownValue = CreateBoxPropertyDropdown(propertyDefinition, propertyValue);

        pluginProp.RequiredForAssetTypes = propertyDefinition?.GetChildren();

        // IsRequired always starts false and EditableReason always starts empty, whatever the
        // definition holds.
        pluginProp.EditableReason = string.Empty;
        pluginProp.IsRequired = false;
        
        return pluginProp;
    }

    /// <summary>
    /// Entries is null when the definition or its value list is null. Each pair becomes an entry
    /// that uses the key as both Key and Id and the value as DisplayValue. The selection is the
    /// first entry whose key equals the key of the stored value's pair. For example, values {B: A3}
    /// and a stored pair keyed B select the A3 entry and give SelectedKey B. When no entry matches,
    /// both stay null.
    /// </summary>
    private static BoxPropertyDropdown CreateBoxPropertyDropdown(IPropertyDefinition propertyDefinition, IEntryBase propertyValue)
    {
        BoxPropertyDropdown DropdownValue = new BoxPropertyDropdown()
        {
            Entries = propertyDefinition?.GetValues()?.Select(x => new BoxPropertyDropdownEntry
            {
                Key = x.Key,
                DisplayValue = x.Value,
                Id = x.Key
            }).ToList()
        };

        DropdownValue.SelectedEntry = propertyValue is null ? null
            : DropdownValue?.Entries?.FirstOrDefault(x => x?.Key == propertyValue?.GetPairValue()?.Key);

        DropdownValue.SelectedKey = DropdownValue.SelectedEntry?.Key;
        return DropdownValue;
    }

    /// <summary>
    /// pluginProperty must not be null, because its members are read directly.
    /// </summary>
    public static BoxCadProperty ToBoxCADProperty(PluginWeb_Property pluginProperty)
    {
        _ = pluginProperty.TextValue;

        BoxCadProperty boxProperty = new BoxCadProperty();

        boxProperty.SetPropertyDefinitionMasterID(pluginProperty.PropertyDefinitionMasterID);
        boxProperty.SetName(pluginProperty.PropertyName);
        boxProperty.SetPropertyType(pluginProperty.PropertyType);
        // Only display values are passed as possible entries, so the keys are dropped here. A
        // missing dropdown or entry list gives an empty list rather than null.
        List<string> strDropdownEntries = pluginProperty.DropdownValue?.Entries?.Select(x => x.DisplayValue)?.ToList();
        if (strDropdownEntries == null)
        {
            strDropdownEntries = new List<string>();
        }
        boxProperty.SetPossibleEntries(strDropdownEntries);
        boxProperty.SetDateTimeValue(pluginProperty.DateTimeValue);
        boxProperty.SetDropdownValue(pluginProperty.DropdownValue);
        boxProperty.SetTextValue(pluginProperty.TextValue);

        return boxProperty;
    }

    /// <summary>
    /// Copies definition-level settings only: the name, text, timestamp, dropdown, AdditionalText
    /// and IsFontSubtle on the target stay as they are. RequiredForAssetTypes is assigned by
    /// reference, so both records then share one list. Neither argument may be null.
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

    public string PropertyName
    {
        get { return _propertyName; }
        set { _propertyName = value; }
    }

    /// <summary>
    /// Indicates if this property sets the Status of Document.
    /// </summary>
    public bool IsRequired
    {
        get { return _isRequired; }
        set { _isRequired = value; }
    }

    public bool IsEditable
    {
        get { return _isEditable; }
        set { _isEditable = value; }
    }
    public bool DoubleClickToEdit
    {
        get { return _doubleClickToEdit; }
        set { _doubleClickToEdit = value; }
    }

    public EntityId PropertyDefinitionMasterID
    {
        get { return _propertyDefinitionMasterID; }
        set { _propertyDefinitionMasterID = value; }
    }

    public PropertyType PropertyType
    {
        get { return _propertyType; }
        set { _propertyType = value; }
    }

    public string TextValue
    {
        get { return _textValue; }
        set { _textValue = value; }
    }
    public DateTime? DateTimeValue
    {
        get { return _dateTimeValue; }
        set { _dateTimeValue = value; }
    }
    public BoxPropertyDropdown DropdownValue
    {
        get { return _dropdownValue; }
        set { _dropdownValue = value; }
    }
    public List<ModelType> RequiredForAssetTypes
    {
        get { return _requiredForAssetTypes; }
        set { _requiredForAssetTypes = value; }
    }

    public string EditableReason
    {
        get { return _editableReason; }
        set { _editableReason = value; }
    }
    /// <summary>
    /// Used to add second column in dropdowns (Paper Size, Drawing Scale) that only changes data in other properties.
    /// </summary>
    public string AdditionalText
    {
        get { return additionalText; }
        set { additionalText = value; }
    }

    /// <summary>
    /// Returns the same scope id as PropertyDefinitionMasterID.
    /// </summary>
    public EntityId GetProperty()
    {
        return PropertyDefinitionMasterID;
    }
}
