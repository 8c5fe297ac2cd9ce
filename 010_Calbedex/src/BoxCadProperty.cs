using System;
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Build.Models.BoxCad;

/// <summary>
/// A file property as sent to Box.
/// </summary>
public sealed partial class BoxCadProperty
{
    private EntityId propertyDefinitionMasterId;
    private string propertyName;
    private ParentModel propertyType;
    private List<string> acceptedDropdownValues;
    private DateTime? dateTimeValue;
    private BoxPropertyDropdown dropdownValue;
    private string textValue;

    /// <summary>
    /// Each setter stores its value as given, with no checks, so text, date and dropdown values can
    /// all be set at once.
    /// </summary>
    public void SetPropertyDefinitionMasterID(EntityId value) => propertyDefinitionMasterId = value;
    public void SetPropertyName(string value) => propertyName = value;
    public void SetPropertyType(ParentModel value) => propertyType = value;
    /// <summary>
    /// The list is stored by reference, so later changes the caller makes to it show up here.
    /// </summary>
    public void SetAcceptedDropdownValues(List<string> value) => acceptedDropdownValues = value;
    public void SetDateTimeValue(DateTime? value) => dateTimeValue = value;
    public void SetDropdownValue(BoxPropertyDropdown value) => dropdownValue = value;
    public void SetTextValue(string value) => textValue = value;
}
