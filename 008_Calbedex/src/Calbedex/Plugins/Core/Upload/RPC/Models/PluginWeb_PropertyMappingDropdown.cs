/*
 * Holds a dropdown's property id, its current value, its entry list and its selection in public
 * fields.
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
    /// Returns the same instance so calls can be chained. AllowCustomValue is left untouched,
    /// leaving out selectedValue clears any earlier selection, and entries is stored by reference.
    /// </summary>
    public PluginWeb_PropertyMappingDropdown SetValue(EntityId id, string propertyValue, List<string> entries, string selectedValue = null)
    {
        PropertyMasterID = id;
        PropertyValue = propertyValue;
        Entries = entries;
        SelectedValue = selectedValue;
        return this; 
    }
}
