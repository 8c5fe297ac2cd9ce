/*
 * Describes a property-mapping dropdown by its property ID, the property's current value, the
 * entry strings and the selected value.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Models;

internal class PluginWeb_PropertyMappingDropdown
{
    public EntityId PropertyMasterID;

    public string PropertyValue;

    public string SelectedValue;

    public bool AllowCustomValue;

    public List<string> Entries;

    /// <summary>
    /// Assigns the four value fields and returns this for chaining. selectedValue defaults to null,
    /// and AllowCustomValue is left unchanged.
    /// </summary>
    public PluginWeb_PropertyMappingDropdown SetValue(EntityId id,string propertyValue,List<string> entries,string selectedValue = null)
    {
        PropertyMasterID = id;
        PropertyValue = propertyValue;
        Entries = entries;
        SelectedValue = selectedValue;
        return this;
    }
}
